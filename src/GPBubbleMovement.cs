/*
 * Keeps the bubble hidden for timeToStartMovement seconds, then raises it at one unit per second
 * until its local y reaches bubble1Limit.
 */
using UnityEngine;

public class GPBubbleMovement : MonoBehaviour {

	public Vector3 posBuuble1;
	public Vector3 posBuuble2;
	public Vector3 initialPos;
	Vector3 moveDirection = Vector3.zero;
	public float bubble1Limit;
	public int timeToStartMovement;
	bool isBubbleEnable=false;
	// Use this for initialization
	void Start () {
		// Stored before the object is deactivated, so later resets return the bubble to its scene
		// position.
		initialPos = transform.localPosition;
		gameObject.SetActive(false);
		Invoke("enableBubbles",timeToStartMovement);
	}
	
	// Update is called once per frame
	void Update () {
			if(isBubbleEnable){
			if(transform.localPosition.y<bubble1Limit){
				transform.Translate(Vector3.up*Time.deltaTime*1);
			}else{
				// Objects with any name other than "bubble" snap back to their start and rise
				// again, which loops them; one named "bubble" stays at the limit.
				if(!gameObject.name.Equals("bubble")){
					transform.localPosition=initialPos;
					transform.Translate(Vector3.down*Time.deltaTime);
				}
			}
			
		}
	}
	
	void enableBubbles(){
		isBubbleEnable=true;
		gameObject.SetActive(true);
	}
	
		
}
