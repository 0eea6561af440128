/*
 * Blows up a box: playAnimation plays its sound, disables its collider and starts BlastAnim from
 * frame 0, then frame events from that clip hide the box and later the blast.
 */
using UnityEngine;

public class WoodenBoxScript : MonoBehaviour
{

    public tk2dSpriteAnimator BlastAnim;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void playAnimation()
    {
        audio.Play();
        collider.enabled = false;
        BlastAnim.gameObject.SetActive(true);
        BlastAnim.PlayFrom(0);
        BlastAnim.AnimationEventTriggered = HandleAnimationEvent;

    }

    void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);

        if (frame.eventInfo.Equals("DisbleRenderOfParent"))
        {
            // Detaching BlastAnim first keeps it active after this GameObject is deactivated, so
            // its AnimationEnded event can still fire and hide it.
            BlastAnim.gameObject.transform.parent = null;
            gameObject.SetActive(false);
        }

        else if (frame.eventInfo.Equals("AnimationEnded"))
        {
            BlastAnim.gameObject.SetActive(false);
        }
    }

}
