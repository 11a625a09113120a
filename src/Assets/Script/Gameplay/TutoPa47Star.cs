/*
 * A collectible star: when an object on layer 8 enters its trigger, it deactivates itself and
 * reports one point to the TutoPa47 on its parent.
 */
using UnityEngine;

public class TutoPa47Star: MonoBehaviour
{
	private TutoPa47 myWaterLand;
	
    // Use this for initialization
	void Start ()
    {
		myWaterLand = (TutoPa47)transform.parent.GetComponent(typeof(TutoPa47));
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
