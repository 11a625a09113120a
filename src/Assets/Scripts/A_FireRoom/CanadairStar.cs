/*
 * Star pickup. When a collider on layer 8 enters its trigger, it hides itself and adds one point
 * through the parent CanadairMain.
 */
using UnityEngine;

public class CanadairStar : MonoBehaviour {

	private CanadairMain myWaterLand;
	
	void Start () 
	{
		myWaterLand =  (CanadairMain)transform.parent.GetComponent(typeof(CanadairMain));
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
