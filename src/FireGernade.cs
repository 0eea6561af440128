using UnityEngine;

public class FireGernade : MonoBehaviour {

    public GameObject gernade;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Copies the first enemy's local position, which needs an object tagged enemy in the scene.
    /// </summary>
    public void onGernadePressed(){
        gernade.SetActive(true);
        GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
        gernade.transform.localPosition = enemy.transform.localPosition;
       
    }

}
