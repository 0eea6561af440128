/*
 * Runs the freeze power: FreezeButtonAction starts it, showFreezeImage scales in an overlay and
 * starts a duration animation and countdown, enemies whose "dummy" collider reaches
 * OnTriggerEnter2D stop their iTween and show a "freeze" child, and Update calls stopFreezPower
 * once the countdown passes zero. isPowerActive and this object's collider stay off from start to
 * stop, so a second start is ignored meanwhile.
 */
using UnityEngine;
using System.Collections;

public class FreezeSpecialPowerScript : MonoBehaviour
{
    public GameObject freezeImage;
    public GameObject freezeDurations;
    public TextMesh TimeLeftText;
    int freezeFishCount = 0;
    GameObject[] enemyObj;
    bool usingSpecialPower = false;

    /// <summary>
    /// Doubles as the state: -1 means idle, zero or more is the seconds left, and any other
    /// negative value means the freeze just ran out.
    /// </summary>
    float specialPowersTime = -1f;
    bool isPowerActive = true;

    public void startFreezePower()
    {
        if (isPowerActive)
        {
            isPowerActive = false;
            transform.collider.enabled = false;
            showFreezeImage();
        }
    }

    public void FreezeButtonAction()
    {
        if (Constant.CURRENT_LEVEL == 1 || Constant.CURRENT_LEVEL == 2)
        {
            if (GameObject.Find("overlay-tutorial") != null)
            {
                GameObject.Find("overlay-tutorial").SetActive(false);
            }
        }

        // When freeze special Power is used, unlock UNLOCK_A_FISH achievement
        AchievementController.UnlockAchievement("UNLOCK_A_FISH_ACHIEVEMENT_ID");

        startFreezePower();
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null)
        {
            GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
        }
    }

    public void stopFreezPower()
    {
        StartCoroutine(hideFreezeImage());
        // FindGameObjectWithTag gives null when no enemy exists, so the loop is skipped then;
        // enemies without a "dummy" child are left as they are.
        if (GameObject.FindGameObjectWithTag("enemy") != null && GameObject.FindGameObjectsWithTag("enemy") != null)
        {
            enemyObj = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject enemyObjIndivisual in enemyObj)
            {
                if (enemyObjIndivisual.transform.FindChild("dummy") != null)
                {
                    // Undoes OnTriggerEnter2D: the tween runs again and the freeze child is
                    // hidden.
                    enemyObjIndivisual.transform.GetComponent<iTween>().enabled = true;
                    if (enemyObjIndivisual.transform.FindChild("dummy").transform.FindChild("freeze") != null)
                    {
                        enemyObjIndivisual.transform.FindChild("dummy").transform.FindChild("freeze").gameObject.SetActive(false);
                    }

                }
            }
        }

        isPowerActive = true;
        transform.collider.enabled = true;
    }


    private void showFreezeImage()
    {
        freezeImage.gameObject.SetActive(true);
        TimeLeftText.gameObject.SetActive(true);
        freezeImage.gameObject.collider2D.enabled = true;
        iTween.ScaleTo(freezeImage, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f,
                                                                           "oncomplete", "OnAnimationComplete",
                                                                           "oncompletetarget", freezeImage));

        // Duration comes from the stored Freeze upgrade level, e.g. level 0 gives 5 seconds and
        // level 3 gives 11.
        specialPowersTime = FreezeSpecialPower.getNumOfSecValue(PreferenceManager.getSpecialPowersUpgradeData(Constant.Powers.Freeze));
        freezeDurations.SetActive(true);
        tk2dSpriteAnimator spriteAnimator = freezeDurations.GetComponent<tk2dSpriteAnimator>();
        tk2dSpriteAnimationClip baseClip = spriteAnimator.GetClipByName("FreezeDuration");

        Debug.Log(spriteAnimator.GetClipByName("FreezeDuration"));
        // The frame rate is set on a clip built from the named one, not on the named clip itself.
        tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip(baseClip);
        // Eight frames then span the whole freeze: 5 seconds gives 1.6 fps, 11 seconds about 0.73
        // fps.
        clip.fps = 8 / specialPowersTime;
        spriteAnimator.Play(clip);
        spriteAnimator.AnimationCompleted = HitCompleteDelegate;

    }

    void HitCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        freezeDurations.SetActive(false);
    }


    private void OnAnimationComplete()
    {

        usingSpecialPower = true;
        Debug.Log("ScaleAnimationComplete");
        freezeImage.gameObject.collider2D.enabled = false;
    }

    IEnumerator hideFreezeImage()
    {
        TimeLeftText.gameObject.SetActive(false);
        iTween.ScaleTo(freezeImage, new Vector3(0.01f, 0.01f, 1f), 1f);
        // The one-second wait matches the shrink tween, so the overlay is deactivated only after
        // it is scaled down.
        yield return new WaitForSeconds(1.0f);
        freezeImage.gameObject.SetActive(false);
    }



    private void OnTriggerEnter2D(Collider2D collider)
    {
        Debug.Log(usingSpecialPower);
        if (collider.gameObject != null && collider.gameObject.name.Equals("dummy"))
        {
            // Never reset, so hits add up over every freeze; the unlock is called again on each
            // hit from the 50th on.
            freezeFishCount = freezeFishCount + 1;
            if (freezeFishCount >= 50)
            {
                // When freeze Power used with 50 Fish freezed, unlock FIFTY_CREATURES achievement
                AchievementController.UnlockAchievement("FIFTY_CREATURES_ACHIEVEMENT_ID");
            }
            // Disabling the iTween on the dummy's parent halts that tween until stopFreezPower
            // enables it again.
            collider.gameObject.transform.parent.GetComponent<iTween>().enabled = false;
            collider.gameObject.transform.FindChild("freeze").gameObject.SetActive(true);
        }
    }

    private void OnControllerColliderHit(ControllerColliderHit collision)
    {
        Debug.Log(string.Format("object tag={0}", collision.collider.gameObject.tag));
    }


    void Update()
    {

        if (specialPowersTime >= 0)
        {

            // TimeSpan.Seconds keeps only the whole-seconds part, so 4.7 shows "4" and the last
            // fraction of a second shows "0".
            System.TimeSpan t = System.TimeSpan.FromSeconds(specialPowersTime);
            string countDownTime = t.Seconds.ToString();
            TimeLeftText.text = countDownTime;

            specialPowersTime -= Time.deltaTime;

        }
        else if (specialPowersTime < 0 && specialPowersTime != -1)
        {
            // Reached once per freeze: resetting to -1 returns to idle so stopFreezPower is not
            // called again next frame.
            usingSpecialPower = false;
            specialPowersTime = -1;
            stopFreezPower();
        }
    }
}
