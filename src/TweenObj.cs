using UnityEngine;

/// <summary>
/// Pulses its own scale forever from start, and on request tweens to a set position either once or
/// back and forth.
/// </summary>
public class TweenObj : MonoBehaviour {

    public		Vector3 position; //centre position
    public		bool isloop;
    public		bool isLocal;
    public bool hideOnAnimationEnd;
    public		float time=0; //time unit for animating
    
	// Use this for initialization
	void Start () 
	{
		// Scales toward 0.3 and back in half-second legs.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0.3f,0.3f,1f),"islocal",isLocal,
         "looptype", iTween.LoopType.pingPong,"time",0.5,"easetype", iTween.EaseType.linear));
	}
				
    public void Tween(){
    	// With isloop set, the object moves back and forth between its current spot and position,
    	// each leg taking time seconds; otherwise it moves once and stops.
    	if(isloop){
    	iTween.MoveTo(gameObject,iTween.Hash("position",position,"islocal",isLocal,
         "looptype", iTween.LoopType.pingPong,"time",time,"easetype", iTween.EaseType.linear));
    		
    	}else{
    		iTween.MoveTo(gameObject,iTween.Hash("position",position,"islocal",isLocal,
                    "time",time,"easetype", iTween.EaseType.linear));
    		
    	}
    
    }

}
