using UnityEngine;

/// <summary>
/// Pressure button that, on its first hit by a tagged object, sinks and starts every linked slide.
/// On any hit, it may also advance a pending tutorial.
/// </summary>
public class SlidesTrigger : MonoBehaviour 
{
	public MoveAbleSlide[] moveAbleSlidesList;
    private bool isPressed;
    public int tutorialStep;
    
	void Start () 
	{
	
	}

    void OnCollisionEnter2D(Collision2D colObj)
    {
        // isPressed lets the press happen only once, even if several tagged objects hit the
        // button.
        if (!isPressed && (colObj.gameObject.tag == "enemy" || colObj.gameObject.tag == "Bullet" || colObj.gameObject.tag == "Head" || colObj.gameObject.tag == "Hero" || colObj.gameObject.tag == "HangObject"))
            {
                isPressed = true;
                iTween.MoveBy(gameObject, iTween.Hash("y",-1f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
                foreach(MoveAbleSlide slide in moveAbleSlidesList)
                {
                  // Each slide's buttonPressed coroutine runs on this trigger, not on the slide.
                  StartCoroutine(slide.buttonPressed());
                }
            }

        // This check runs on every collision, whatever the tag. It advances step1 of the handler
        // only when its level equals tutorialStep and that step is not yet marked played; marking
        // it afterwards stops it from advancing again.
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && !PreferenceManager.getHasTutorialPlayed(tutorialStep)
            && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == tutorialStep)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
                PreferenceManager.setTutorialPlayed(tutorialStep);
            }

    }
}
