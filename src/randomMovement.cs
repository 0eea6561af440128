/*
 * Sends this object once toward the Hero. It turns by the angle of its offset from the Hero, then
 * tweens linearly to 1.4 units right of the Hero, keeping its own z, over getSpeed seconds.
 */
using UnityEngine;
using System.Collections;

public class randomMovement : MonoBehaviour
{
    private Vector3 pos;
    private GameObject destination;
    private bool moveUp = true;

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(movementAnim());
    }

    private IEnumerator movementAnim()
    {
        destination = GameObject.FindGameObjectWithTag("Hero");
        transform.eulerAngles = new Vector3(0, 0, getAngel());
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(destination.transform.position.x + 1.4f, destination.transform.position.y, gameObject.transform.position.z), "time", getSpeed(),"islocal",true,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(0);
    }
    //Speed between max and min fish speed, getting faster with the current level but never below 2.2
     float getSpeed()
    {
        // Each level subtracts a twentieth of the max-min gap: with max 10 and min 2, level 5
        // gives 10 - 5 * 0.4 = 8.
        float speedInterval = (Constant.maxFishSpeed - Constant.minFishSpeed) / 20f;
        float speed = Constant.maxFishSpeed - (Constant.CURRENT_LEVEL * speedInterval);
        if (speed < 2.2f)
            speed = 2.2f;
        return speed;
    }

    private float getAngel()
    {
		// Angle of this object's offset from the Hero, in degrees from -180 to 180; straight right
		// of the Hero gives 0.
		float theta = Mathf.Atan2 (transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * (180 / (Mathf.PI));
		return  theta;

    }

    private void Update()
    {

    }
}
