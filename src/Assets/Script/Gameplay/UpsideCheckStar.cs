/*
 * A collectible star: when an object on layer 8 enters its trigger, it deactivates itself and
 * reports one point to the UpsideCheck on its parent.
 */
using UnityEngine;

public class UpsideCheckStar : MonoBehaviour
{
	private UpsideCheck myWaterLand;
	
    // Use this for initialization
	void Start ()
    {
		myWaterLand = (UpsideCheck)transform.parent.GetComponent(typeof(UpsideCheck));
	}
	
	void OnTriggerEnter(Collider check)
    {
        if (check.gameObject.layer == 8)
        {
            gameObject.SetActive(false);
            myWaterLand.getStar();
        }
	}
}
