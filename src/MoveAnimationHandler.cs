/*
 * Drives iTween motions on one or more objects with offsets given as fractions of the screen world
 * size. Each component of movVector is multiplied by the screen world width or height taken from
 * ScreenResolutionHandler. StartMoveAnimation runs on start, or when other code calls it for
 * Custom play. It starts one tween per object plus a coroutine that follows up with small sideways
 * MoveBy tweens of this object. Completed tweens call OnAnimComplete, which sends movEndFunction
 * to movEndGameObj once the callback count equals the number of objects.
 */
using UnityEngine;
using System.Collections;

public class MoveAnimationHandler : MonoBehaviour
{
    public enum AnimationType
    {
        MoveTo,
        MoveBy,
        ScaleTo,
        None
    }

    public enum ConsiderX
    {
        Yes,
        No
    }

    public enum ConsiderY
    {
        Yes,
        No
    }

    public enum ConsiderZ
    {
        Yes,
        No
    }

    public enum PlayType
    {
        OnStart,
        Custom
    }

    public AnimationType animType = AnimationType.None;
    public ConsiderX considerX = ConsiderX.No;
    public ConsiderY considerY = ConsiderY.No;
    public ConsiderZ considerZ = ConsiderZ.No;
    public Vector3 movVector;
    public float totalTime;
    public float timeToMoveAgain;
    /// <summary>
    /// Always totalTime - 2. For example, a totalTime of 10 gives an 8-second first tween and
    /// 2-second follow-up moves.
    /// </summary>
    private float timeToMove;
    public float delay;
    public GameObject[] gameObjsToMov;
    public GameObject movEndGameObj;
    public string movEndFunction;
    public iTween.EaseType easeType;
    public float startingTime;
    int callBackCount;
    bool isObjectDead;
    public PlayType playType;

    float screenWidth;
    float screenHeight;

    // Use this for initialization
    void Start()
    {
        isObjectDead = false;
        timeToMove = totalTime - 2;
        // Calls the resolution handler's Start directly, so the screen world sizes are filled
        // before they are read below, whatever order the two Start methods run in. This needs an
        // object named Root that carries that component.
        GameObject.Find("Root").GetComponent<ScreenResolutionHandler>().Start();
        screenWidth = ScreenResolutionHandler.screenWorldWidth;
        screenHeight = ScreenResolutionHandler.screenWorldHeight;
        // With no objects listed, the component moves its own GameObject.
        if (gameObjsToMov.Length == 0)
        {
            gameObjsToMov = new GameObject[1];
            gameObjsToMov[0] = gameObject;
        }
        StartCoroutine(moveObjects());
    }

    IEnumerator moveObjects()
    {
		// Yielding here defers the first run past this Start call to a later frame.
		yield return new WaitForSeconds(0f);

        if (playType == PlayType.OnStart)
        {
            StartMoveAnimation();
        }
    }

    public void StartMoveAnimation()
    {
        isObjectDead = false;
        // Resets the shared counter so that a new run gets its three back-and-forth moves again.
        i = 0;
        timeToMove = totalTime - 2;
        screenWidth = ScreenResolutionHandler.screenWorldWidth;
        screenHeight = ScreenResolutionHandler.screenWorldHeight;
        if (gameObjsToMov.Length == 0)
        {
            gameObjsToMov = new GameObject[1];
            gameObjsToMov[0] = gameObject;
        }

        // One Hashtable is reused for every object, so all of them get the same target, time,
        // delay, ease and callback.
        Hashtable tweenParam = new Hashtable();
        if (considerX == ConsiderX.Yes)
        {
            tweenParam.Add("x", screenWidth * movVector.x);
        }
        if (considerY == ConsiderY.Yes)
        {
            tweenParam.Add("y", screenHeight * movVector.y);
        }
        if (considerZ == ConsiderZ.Yes)
        {
            // z is scaled by screen height, the same way as y.
            tweenParam.Add("z", screenHeight * movVector.z);
        }
        tweenParam.Add("time", timeToMove);
        tweenParam.Add("delay", delay);
        tweenParam.Add("oncomplete", "OnAnimComplete");
        // The callback target is this object, so OnAnimComplete runs here even when a different
        // object is the one moving.
        tweenParam.Add("oncompletetarget", gameObject);
        tweenParam.Add("easetype", easeType);

        GameObject moveGameObj;
        for (int objCount = 0; objCount < gameObjsToMov.Length; objCount++)
        {
            moveGameObj = gameObjsToMov[objCount];

            // None matches no case, so no tween or coroutine starts and OnAnimComplete is never
            // reached from here.
            switch (animType)
            {
                case AnimationType.MoveTo:
                    iTween.MoveTo(moveGameObj, tweenParam);
                    // One coroutine starts per object, but each of them moves this GameObject, not
                    // moveGameObj.
                    StartCoroutine(ObjectMoveBackAnimation());
                    break;
                case AnimationType.MoveBy:
                    iTween.MoveBy(moveGameObj, tweenParam);
                    StartCoroutine(ObjectMoveBackAnimation());
                    break;
                case AnimationType.ScaleTo:
                    // ScaleTo maps to ScaleFrom: the object jumps to the given scale and then
                    // returns to its current scale over time.
                    iTween.ScaleFrom(moveGameObj, tweenParam);
                    StartCoroutine(ObjectMoveBackAnimation());
                    break;
            }
        }
    }

    public void MoveObjectAnim(float time, float movX)
    {
        moveObjectToAnimate(time, movX);
    }
    /// <summary>
    /// Moves this GameObject by screenWidth * movX along x, with no delay, while y and z reuse
    /// movVector. With a screen width of 20, a movX of 0.3 moves it 6 units.
    /// </summary>
    public void moveObjectToAnimate(float time, float movX)
    {
        Hashtable tweenParam = new Hashtable();
        if (considerX == ConsiderX.Yes)
        {
            tweenParam.Add("x", screenWidth * movX);
        }
        if (considerY == ConsiderY.Yes)
        {
            tweenParam.Add("y", screenHeight * movVector.y);
        }
        if (considerZ == ConsiderZ.Yes)
        {
            tweenParam.Add("z", screenHeight * movVector.z);
        }

        tweenParam.Add("time", time);
        tweenParam.Add("delay", 0);
        tweenParam.Add("oncomplete", "OnAnimComplete");
        tweenParam.Add("oncompletetarget", gameObject);

        tweenParam.Add("easetype", easeType);

        iTween.MoveBy(gameObject, tweenParam);
    }

    public void MoveBikeIn(float time, float movX)
    {
        moveBikeInCenter(time, movX);
    }
    /// <summary>
    /// An absolute MoveTo of this object with a fixed easeOutCubic ease. It sets no z and no
    /// oncomplete, so OnAnimComplete does not count it.
    /// </summary>
    public void moveBikeInCenter(float time, float movX)
    {
        Hashtable tweenParam = new Hashtable();
        if (considerX == ConsiderX.Yes)
        {
            tweenParam.Add("x", screenWidth * movX);
        }
        if (considerY == ConsiderY.Yes)
        {
            tweenParam.Add("y", screenHeight * movVector.y);
        }

        tweenParam.Add("time", time);
        tweenParam.Add("delay", 0);
        tweenParam.Add("oncompletetarget", gameObject);

        tweenParam.Add("easetype", iTween.EaseType.easeOutCubic);

        iTween.MoveTo(gameObject, tweenParam);
    }

    /// <summary>
    /// Trace with totalTime 10: an 8-second move, then a 5-second wait. After that come three
    /// rounds of +0.3 and -0.3 screen-width moves of 2 seconds each, started one second apart, and
    /// finally a -0.4 move over 3 seconds.
    /// </summary>
    IEnumerator ObjectMoveBackAnimation()
    {
        MoveObjectAnim(timeToMove, movVector.x);
        // If totalTime is under 5, this wait is negative and gives no real pause.
        yield return new WaitForSeconds(timeToMove - 3);

        // i is a field shared by all coroutines on this object, so the loop runs three times in
        // total per run, not per object.
        while (i < 3)
        {
            i++;
            yield return new WaitForSeconds(1f);

            MoveObjectAnim(totalTime - timeToMove, 0.3f);
            yield return new WaitForSeconds(1f);

            MoveObjectAnim(totalTime - timeToMove, -0.3f);
        }

        // This is always true after the loop, so every coroutine makes the final move, including
        // coroutines that found i already at 3 and skipped the loop.
        if (i >= 3)
        {
            MoveObjectAnim(3f, -0.4f);
        }
    }

    IEnumerator CheckIfObjectDead()
    {
        yield return new WaitForSeconds(30f);
        isObjectDead = true;
    }

    /// <summary>
    /// Shared step counter for ObjectMoveBackAnimation; only StartMoveAnimation resets it.
    /// </summary>
    int i = 0;
    public void OnAnimComplete()
    {
        if (movEndGameObj != null)
        {
            // Without a target object and a non-empty method name, completions are not counted.
            if (movEndFunction != null && movEndFunction != string.Empty)
            {
                // The message goes once one callback per object has come, and never again
                // afterwards.
                callBackCount++;
                if (callBackCount == gameObjsToMov.Length)
                {
                    movEndGameObj.SendMessage(movEndFunction);
                }
            }
        }
    }
}
