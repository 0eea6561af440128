/*
 * Pulses the object's x and y scale between 0.8 and 1.1, starting from its y scale and shrinking
 * first at intensity units per second, keeping z unchanged.
 */
using UnityEngine;

public class ScaleUpDownAnimation : MonoBehaviour {

    float scale;
    float offset = -1;
    public float intensity = 0.5f;
    // Use this for initialization
    void Start () {
        scale = transform.localScale.y;
    }
    
    // Update is called once per frame
    void Update () {
        scale+=offset*intensity*Time.deltaTime;
        if (scale > 1.1f)
        {
            scale = 1.1f;
            offset = -1;
        }
        else if (scale < 0.8f) {
            scale = 0.8f;
            offset = 1;
        }
        transform.localScale = new Vector3(scale,scale,transform.localScale.z);
    }
}
