/*
 * Star pickup. When a collider on layer 8 enters its trigger, it hides itself and adds one point
 * through the parent EngineBreakMain.
 */
using UnityEngine;

public class EnginbreakStar : MonoBehaviour {

	private EngineBreakMain myWaterLand;
	
	void Start () 
	{
		myWaterLand =  (EngineBreakMain)transform.parent.GetComponent(typeof(EngineBreakMain));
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
