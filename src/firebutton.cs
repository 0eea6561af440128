using UnityEngine;

/// <summary>
/// Makes the button pulse forever, scaling up to 1.3 and back over one-second legs.
/// </summary>
public class firebutton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1f),"looptype", iTween.LoopType.pingPong,"time",1,"easetype", iTween.EaseType.linear));
	}

}
