/*
 * On Start, logs a message and calls AppResume on the handler of the object tagged
 * FuelServiceManager.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    void Start()
    {
        Debug.LogError("OnApplicationResume");

		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
    }
}
