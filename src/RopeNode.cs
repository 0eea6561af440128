using UnityEngine;

/// <summary>
/// Rope segment that, when a bullet hits it, hides itself and turns off the colliders of every
/// Rope-tagged child of its parent.
/// </summary>
public class RopeNode : MonoBehaviour {

	void Start () 
	{
	
	}

    void OnCollisionEnter2D(Collision2D colObj)
    {
        if (colObj.gameObject.tag == "Bullet")
        {
            gameObject.SetActive(false);

            for (int i = 0; i < transform.parent.childCount; i++)
            {
                if (transform.parent.GetChild(i).gameObject.tag == "Rope")
                {
                    transform.parent.GetChild(i).gameObject.collider2D.enabled = false;
                }
            }

        }
           
    }

}
