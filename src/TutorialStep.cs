using UnityEngine;

/// <summary>
/// Hides this tutorial step and shows the next one; after the last step, it hides the whole
/// tutorial parent.
/// </summary>
public class TutorialStep : MonoBehaviour {

    public GameObject nextStep;

    public void moveNext()
    {
        gameObject.SetActive(false);
        if (nextStep != null)
        {
            nextStep.SetActive(true);
        }
        else //Disable parent object
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
