using UnityEngine;
using System.Collections;

/// <summary>
/// Thrown knife that passes through civilians, stops dead when it hits a wall, and sticks to
/// certain targets by becoming their child while keeping its on-screen size.
/// </summary>
public class Knife : MonoBehaviour {

    bool isHit = false;
    public float speed;

    void Start () 
	{
        GameObject[] civilians = GameObject.FindGameObjectsWithTag("CivilianParent");

        foreach (GameObject c in civilians)
        {
            // Collisions with every CivilianParent-tagged object present at start are ignored.
            Physics2D.IgnoreCollision(collider2D, c.collider2D);
        }
	}

	void Update () 
	{
        if(!isHit)
        {
        }
	}

    void OnCollisionEnter2D(Collision2D colObj)
    {
        if (colObj.gameObject.tag == "ReflectingWall" || colObj.gameObject.tag == "ConcreteWall")
        {
            isHit = true;

            Destroy(rigidbody2D);
            collider2D.enabled = false;
        }

        if (colObj.gameObject.tag == "enemy" || colObj.gameObject.tag == "Head" || colObj.gameObject.tag == "Spikes")
        {
            // The knife sticks only to objects that carry no Enemy component.
            if (colObj.gameObject.GetComponent<Enemy>() == null)
                StartCoroutine(stop(colObj.transform, 0.0f));
        }
    }

    IEnumerator stop(Transform parent, float delay)
    {
        yield return new WaitForSeconds(delay);

        isHit = true;

        Destroy(rigidbody2D);
        collider2D.enabled = false;

        transform.parent = parent;
        if (parent.tag == "Head")
        {
            transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        }

        // Dividing local scale by lossy scale cancels the new parent's scale: under a parent
        // scaled 2, local x becomes 0.5, so the world size stays 1.
        transform.localScale = new Vector3((transform.localScale.x / transform.lossyScale.x), (transform.localScale.y / transform.lossyScale.y), 1);
    }
}
