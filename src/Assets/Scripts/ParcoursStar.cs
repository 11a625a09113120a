/*
 * A collectible star. When the car enters its trigger, the star hides itself so it counts only
 * once, and credits the ParcoursMain on its parent.
 */
using UnityEngine;

public class ParcoursStar : MonoBehaviour {
	
	private ParcoursMain myWaterLand;
	
	void Start()
	{
		myWaterLand = (ParcoursMain)transform.parent.GetComponent(typeof(ParcoursMain));
	}
	
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer==8){ // Car
			this.gameObject.SetActive(false);
			myWaterLand.getStar();
		}
	}
	
}
