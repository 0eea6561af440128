/*
 * Bridges to an Android Java class that handles fuel push notifications. Start keeps the object
 * across scenes, attaches the JNI thread and calls AppResume on the object tagged
 * FuelServiceManager, which tells the Java side to stop its service. AppExit passes a notify time
 * and Constant.timeToShowPush to the Java appExit method.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {
	public static AndroidJavaObject  fuelPushServiceApi;
	// Use this for initialization

	void Start () {
		DontDestroyOnLoad(gameObject);			
		AndroidJNI.AttachCurrentThread();	
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	}	

	void Update () {

	}
	
	public void AppExit(int timeToNotify){
		// A time of 0 or -1000 is sent as -2000 instead.
		if(timeToNotify==0 || timeToNotify==-1000)
			timeToNotify = -2000;

		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))  		{  
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))  
			{  
				using(AndroidJavaClass  NotificationService=new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity"))
					NotificationService.CallStatic("appExit", timeToNotify,Constant.timeToShowPush,string.Empty,string.Empty,string.Empty);
			}  
		}
	}

	public void AppResume(){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))  		{  
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {  
				using(AndroidJavaClass	NotificationService = new AndroidJavaClass ("com.velmevo.fuelPushManager.MainActivity"))
					NotificationService.CallStatic ("StopService");
			}  
		}
	}
	
	
}
