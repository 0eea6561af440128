using UnityEngine;

public class TutorialHandler : MonoBehaviour {
    public int level;
    public GameObject tutorialPanel;

    private void Start()
    {
        // The panel shows only while this level's tutorial is not yet recorded as played.
        if (!PreferenceManager.getHasTutorialPlayed(level))
        {
            tutorialPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The argument, not the level field, picks the child "step"+n; a missing child is ignored.
    /// </summary>
    public void moveNext(int level)
    {
        if(transform.FindChild("step"+level)!=null)
        transform.FindChild("step" + level).gameObject.GetComponent<TutorialStep>().moveNext();

    }

    /// <summary>
    /// Returns the first active step, counting from 1, or 1 if none is active. Children must be
    /// named step1 to stepN without gaps.
    /// </summary>
    public int getCurrentStep()
    {
        int step = 1; //Always start with step one
        for (int i = 0; i < transform.childCount; i++)
        { //Loop throu sirst tutorial steps step1, step2 and omward
            if (transform.FindChild("step" + (i + 1)).gameObject.activeSelf && transform.FindChild("step" + (i + 1)).gameObject.GetComponent<TutorialStep>() != null)
            {
                step = i + 1; //Set step number
                break;
            }
        }
        return step;
    }

    /// <summary>
    /// Hides every child, then shows step1, which must exist.
    /// </summary>
    public void reset()
    {
        for (int i = 0; i < transform.childCount; i++)
        { //Loop throu all sibngs and disable them
            transform.GetChild(i).gameObject.SetActive(false); //Disable child.
        }
        //Activate first child
        transform.FindChild("step1").gameObject.SetActive(true);
    }
}
