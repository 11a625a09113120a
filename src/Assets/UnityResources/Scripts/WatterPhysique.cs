/*
 * Declares a rigidbody, a splash transform and a mission object, with empty start and
 * trigger-entry handlers.
 */
using UnityEngine;

public class WatterPhysique : MonoBehaviour {
	
	Rigidbody myCar;
	public Transform heliSplash;
	private GameObject myMission;
	// Use this for initialization
	void Start () {
	}
	void OnTriggerEnter(Collider other){
	}
}
