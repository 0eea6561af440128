/*
 * Five seconds after Start, begins looping the object 10 units up and back down in local space.
 * Each leg takes 2 seconds and follows a further 5-second iTween delay.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {
	public float movingOffset ;
	// Use this for initialization
	void Start () {
		StartCoroutine(startMovement());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator startMovement() {

		yield return new WaitForSeconds (5f);
		Vector3 newPos = new Vector3(transform.localPosition.x, transform.localPosition.y  + 10, transform.localPosition.z);
		iTween.MoveTo(this.gameObject, iTween.Hash("position",newPos, "looptype", iTween.LoopType.pingPong,
		                                         "islocal", true, "easetype", iTween.EaseType.linear,"delay",5, "time", 2f));
	}
}
