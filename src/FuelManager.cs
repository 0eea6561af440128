/*
 * Keeps one fuel level that refills over time, held as a fraction of a full tank. Update adds
 * frame time to secondsPlayed, derives the fraction from it, saves it through PreferenceManager
 * and refreshes the top bar. Pausing or quitting saves the fraction and a close time. Resuming
 * adds the seconds passed since that time. UseFuel removes one level's share and FillFuel sets the
 * tank full, and both save at once.
 */
using UnityEngine;
using System;

public class FuelManager : MonoBehaviour
{
    // Static Fields
    private static FuelManager instance;
    /// <summary>
    /// Fraction from 0 (empty) to 1 (full). FuelValue scales it to units, so 0.25 with maxFuel 100
    /// reads as 25.
    /// </summary>
    private static float fuelValue;
    private static float fuelValuePreviousSession;
    private static float TimerPerOneFuel = 6f;

    // Variables
    public float secondsPlayed;
    public float maxSecToRefillFuel = 600f;
    public float maxFuel = 100f;
    public float fuelPerLevel = 10f;

    #region Public static properties

    public static float FuelValue
    {
        get { return fuelValue * instance.maxFuel; }
    }

    public static float FuelValueMax
    {
        get { return instance.maxFuel; }
    }

    public static float FuelPercentage
    {
        get { return fuelValue; }
    }

    public static float RemainingSeconds
    {
        // Seconds still needed to fill: at 0.25 with 600 seconds to refill, (1 - 0.25) * 600 =
        // 450.
        get { return (1f - fuelValue) * instance.maxSecToRefillFuel; }
    }

    #endregion

    private void Awake()
    {
    }

    private void Start()
    {

        // Every static member goes through instance, so none can be used before this Start has
        // run.
        instance = this;
        DontDestroyOnLoad(gameObject);
        if (Application.platform == RuntimePlatform.Android)
        {
            print("Hook for android");
            // Runs the resume branch once at start, which restores the fuel and the time passed
            // since the last session.
            OnApplicationPause(false);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        secondsPlayed += Time.deltaTime;
        if (secondsPlayed > maxSecToRefillFuel)
            secondsPlayed = maxSecToRefillFuel;
        // A stored value of exactly 1 keeps the tank pinned at full.
        if (PreferenceManager.getFuelValue() == 1)
        {
            secondsPlayed = maxSecToRefillFuel;
        }

        fuelValue = secondsPlayed / maxSecToRefillFuel;
        // Saving and the top bar refresh happen only while the stored value is in [0, 1) and a
        // TopBar object exists, so a stored -1 or 1 is not overwritten here.
        if (secondsPlayed <= maxSecToRefillFuel && PreferenceManager.getFuelValue() < 1 && PreferenceManager.getFuelValue() >= 0 )
        {
            if (GameObject.Find("TopBar") != null) {
                PreferenceManager.setFuelValue (fuelValue);
                GameObject.Find ("TopBar").GetComponent<TopBarScript> ().updateFuelData ();
            }	
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            PreferenceManager.setGameCloseTime();
            PreferenceManager.setFuelValue(fuelValue);
        }
        else
        {
            print("OnApplicationResume");
            fuelValuePreviousSession = PreferenceManager.getFuelValue();
            // -1 means no fuel was ever saved: a new player starts with a full tank.
            if (fuelValuePreviousSession < 0)
            {
                FillFuelLocal();
                return;
            }
            // For example, a stored 0.5 closed 120 seconds ago gives 300 + 120 = 420 seconds,
            // which is 0.7 after the division below.
            secondsPlayed = maxSecToRefillFuel * fuelValuePreviousSession;
            DateTime dt = PreferenceManager.getGameCloseTime();
            // When no close time is found, getGameCloseTime gives DateTime.MinValue and no offline
            // time is added.
            if (dt != DateTime.MinValue)
            {
                secondsPlayed += (float)(DateTime.Now - dt).TotalSeconds;
            }
            if (secondsPlayed > maxSecToRefillFuel)
                secondsPlayed = maxSecToRefillFuel;
            fuelValue = secondsPlayed / maxSecToRefillFuel;
        }
    }

    private void FillFuelLocal()
    {
        secondsPlayed = maxSecToRefillFuel;
        fuelValue = secondsPlayed / maxSecToRefillFuel;
        PreferenceManager.setFuelValue(fuelValue);
    }

    public static void FillFuel()
    {
        instance.FillFuelLocal();
    }

    private void UseFuelLocal()
    {
        // One level costs fuelPerLevel / maxFuel = 0.1 of the tank, so 0.5 drops to 0.4 and
        // secondsPlayed becomes 240.
        fuelValue = fuelValue - (fuelPerLevel / maxFuel);

        if (fuelValue < 0)
            fuelValue = 0;
        secondsPlayed = maxSecToRefillFuel * fuelValue;
        PreferenceManager.setFuelValue(fuelValue);
    }

    public static void UseFuel()
    {
        instance.UseFuelLocal();
    }

    public static bool HasEnoughFuelToPlay()
    {
        // Strictly greater: exactly 10 units is not enough to play.
        if (FuelValue > instance.fuelPerLevel)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	
	void OnApplicationQuit(){
		PreferenceManager.setGameCloseTime();
		PreferenceManager.setFuelValue(fuelValue);
	}
	
	/// <summary>
	/// The seconds are truncated to an int before the multiplication, so 2.55 missing units gives
	/// 15.3 seconds, which becomes 15000.
	/// </summary>
	public static int getTimeToFill(){
		// Result in milliseconds: missing fuel units times 6 seconds each, as the tank fills in 600
		// seconds. For example, 30 missing gives 180 000.
		return (int)((FuelValueMax - FuelValue) * TimerPerOneFuel) * 1000;
	}
	
}
