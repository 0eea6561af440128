/*
 * Turns on the two outer top objects at startup when the chosen bullet type is cluster; topCenter
 * keeps its scene state.
 */
using UnityEngine;

public class MainHeroScript : MonoBehaviour
{
    [SerializeField]
    GameObject top1;
    [SerializeField]
    GameObject topCenter;
    [SerializeField]
    GameObject top2;

    void Start()
    {
        if (Constant.CurrentBulletType == Constant.BulletType.CLUSTER)
        {
            top1.SetActive(true);
            top2.SetActive(true);
        }
    
    }

    void Update()
    {
        
	}

}
