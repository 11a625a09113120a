/*
 * Star pickup. When a collider on layer 8 enters its trigger, it hides itself and adds one point
 * through the parent CarrierMain.
 */
using UnityEngine;

public class CarrierStar : MonoBehaviour {
	private CarrierMain myWaterLand;
	
	void Start () 
	{
		myWaterLand =  (CarrierMain)transform.parent.GetComponent(typeof(CarrierMain));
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
