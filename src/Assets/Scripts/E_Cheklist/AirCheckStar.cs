/*
 * Star pickup. When a collider on layer 8 enters its trigger, it hides itself and adds one point
 * through the parent AirCheckMain.
 */
using UnityEngine;

public class AirCheckStar : MonoBehaviour {

	private AirCheckMain myWaterLand;
	
	void Start () 
	{
		myWaterLand =  (AirCheckMain)transform.parent.GetComponent(typeof(AirCheckMain));
	}
	
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			gameObject.SetActive(false);
			myWaterLand.getStar();
		}
	}
}
