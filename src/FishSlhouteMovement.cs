/*
 * After one second, places the silhouette at startPos's local position and has iTween move it to
 * endPos's world position over 100 seconds.
 */
using UnityEngine;
using System.Collections;

public class FishSlhouteMovement : MonoBehaviour {

	public Transform startPos;
	public Transform endPos;
	public GameObject movingFishSilhoute;
	// Use this for initialization
	void Start () {
		StartCoroutine(startSilhouteMovement());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator startSilhouteMovement()
	{
		yield return new WaitForSeconds(1.0f);
		movingFishSilhoute.transform.localPosition = startPos.localPosition;
		iTween.MoveTo(movingFishSilhoute,new Vector3(endPos.position.x,endPos.position.y,endPos.position.z),100);
	}
}
