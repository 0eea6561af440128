/*
 * Reacts to 2D physics collisions by checking whether the other object carries the Bullet tag.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D colObj)
	{
		if (colObj.gameObject.tag == "Bullet")
		{
			
		}
	}
}
