using UnityEngine;

/// <summary>
/// Civilian that fails the level when it dies. Killing it is guarded by isAlive.
/// </summary>
public class Civilian : MonoBehaviour
{
	// animated civilian gameobject
	public GameObject animatedEnemy;
	
	// chair tagede with this civilian
	public GameObject Chair;
	
	// table tagged with enemy
	public GameObject table;
	
	// ragdoll game object of the Civilian
	public GameObject ragdoll;
	
	public GameObject blast;
	
	// disable eye when dead
	public GameObject eye;
	
	// opened close eyes
	public bool isAlive = true;

	public float scaleFactorX = 7;
	public float scaleFactorY = 14;
	
	// Use this for initialization
	void Start()
	{
		// Civilians ignore each other and enemies, so these collisions do not trigger die().
		GameObject[] civilians = GameObject.FindGameObjectsWithTag("Civilian");
		
		foreach (GameObject civilianObj in civilians)
		{
			Physics2D.IgnoreCollision(collider2D, civilianObj.collider2D);
		}
		
		// this wll allow fighting for dying 
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

		foreach (GameObject enemyObj in enemies)
		{
			Physics2D.IgnoreCollision(collider2D, enemyObj.collider2D);
		}
	}
	
	void OnCollisionEnter2D(Collision2D colObj)
	{
		// die if shot by enemy
		if (colObj.gameObject.tag == "enemy")
		{
			// Only a living enemy kills the civilian, whether the contact is its body, a ragdoll
			// part or a ragdoll head.
			if ((colObj.gameObject.GetComponent<Enemy>() != null && colObj.gameObject.GetComponent<Enemy>().isAlive) || (colObj.gameObject.GetComponent<RagDollBodyPart>() != null && colObj.gameObject.GetComponent<RagDollBodyPart>().enemyObj.isAlive) || (colObj.gameObject.GetComponent<RagdollHead>() != null && colObj.gameObject.GetComponent<RagdollHead>().enemyObj.isAlive))
			{
				die();
			}
		}

		if (colObj.gameObject.tag == "BaloonShot")
		{
			// The first balloon hit during level 6, while its tutorial has not yet played, moves
			// that tutorial forward one step.
			if(!PreferenceManager.getHasTutorialPlayed(6)){

				if(GameObject.FindGameObjectWithTag("TutorialHandler") != null){
				
					if(GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 6){
						GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
					}
				}
				
			}
			
			attachBallon(colObj);
		}
		
		// The chair and table are shown again before the civilian dies.
		if (colObj.gameObject.tag == "Bullet" || colObj.gameObject.tag == "Civilian")
		{
			// reactivating chair and table
			if (Chair != null)
			{
				Chair.SetActive(true);	
			}
			
			if (table != null)
			{
				table.SetActive(true);	
			}
			
			die();
		}
		
		if (colObj.gameObject.tag == "Spikes")
		{
			// reactivating chair and table
			if (Chair != null)
			{
				Chair.SetActive(true);	
			}
			
			if (table != null)
			{
				table.SetActive(true);	
			}
			
			die();
		}
		
	}
	
	/// <summary>
	/// Attachs the ballon.
	/// </summary>
	/// <param name='colObj'>
	/// Col object.
	/// </param>
	public void attachBallon(Collision2D colObj){
		
		// Example: with the defaults 7 and 14, the civilian shrinks to (0.143, 0.071) over 2
		// seconds. A scale factor of zero gives an infinite scale.
		iTween.ScaleTo(gameObject, new Vector3(1/scaleFactorX, 1/scaleFactorY, 0), 2);
		
		colObj.gameObject.GetComponent<BubbleShotBullet>().attachBaloon(gameObject);
		
		// Ragdoll parts stay kinematic and without colliders, so the civilian rides the balloon
		// instead of falling.
		enablePhysics(false);
		
		ActivateRagDoll();
	}
	
	/// <summary>
	/// Die this instance.
	/// </summary>
	public void die()
	{
		// isAlive makes sure the fail panel is shown only once.
		if (isAlive)
		{
			ActivateRagDoll();
			isAlive = false;
			GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
			blast.SetActive(true);
		}
	}
	
	/// <summary>
	/// Activates the ragdoll physics of Civilian
	/// </summary>
	public void ActivateRagDoll()
	{
		// The main body is frozen and loses its collider, leaving the ragdoll to represent the
		// civilian.
		rigidbody2D.isKinematic = true;
		rigidbody2D.gravityScale = 0;
		collider2D.enabled = false;
		ragdoll.SetActive(true);
		blast.SetActive(true);
		animatedEnemy.SetActive(false);
	}
	
	/// <summary>
	/// Enables the physics of the civilian
	/// </summary>
	/// <param name="status">
	/// A <see cref="System.Boolean"/>
	/// </param>
	public void enablePhysics(bool status)
	{
		// status true makes every ragdoll child dynamic with its collider on; false freezes them.
		for (int i = 0; i < ragdoll.transform.childCount; i++)
		{
			ragdoll.transform.GetChild(i).gameObject.rigidbody2D.isKinematic = !status;
			ragdoll.transform.GetChild(i).gameObject.collider2D.enabled = status;
		}
	}
}
