/*
 * Sits on the player car. It caches the rigidbody, exposes the signed forward speed, and during
 * play turns contacts into mission events. Water sends the car to failure, grass or borders go to
 * CheckMain, and hits on layer 12 go to FollowCar. Which helpers receive events is decided once in
 * Awake, from the current mission's type and options.
 */
using System;
using UnityEngine;

public class CarPhysics : MonoBehaviour {
	
	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	public Transform heliSplash;
	private WinLostGui myWinLostGui;
	private CheckMain myCheck;
	
	public float Speed;
	private FollowCar myFollowCar;

	void Awake()
	{
		thisRigidbody = rigidbody;
		thisTransform = transform;
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		
		if(Config.currentMISSION.Type==Config.typeCheckpoint )
		{
			if(Config.currentMISSION.opt1==1 || Config.currentMISSION.opt1==2)
				myCheck = (CheckMain)GameObject.Find("Mission").GetComponent(typeof(CheckMain));
		}
		
		if(Config.currentMISSION.Type==Config.typeFollowMe && Config.currentMISSION.opt3==1)
		{
			myFollowCar = (FollowCar)GameObject.Find("Mission").GetComponent(typeof(FollowCar));
		}
	}
	
	void Update()
	{
		// Projecting velocity onto the forward axis gives a signed speed, which is negative when
		// reversing.
		Speed = Vector3.Dot(thisRigidbody.velocity, thisTransform.forward);		
	}
	
	void OnTriggerEnter(Collider check)
	{
		if(Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
		
		// Water triggers tagged Grass count as grass, not as water.
		if(check.gameObject.layer==4 && !check.CompareTag("Grass")){ // Water
			FailedWater();	
		}else if(myCheck != null && check.CompareTag("Grass") ){
			myCheck.TouchCone();
		}
		
	}
	
	void OnCollisionEnter(Collision check)
	{
		if(Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
		
		if(myCheck != null && check.collider.CompareTag("Border"))
        {
            myCheck.TouchCone();
        }else if(myFollowCar != null && check.gameObject.layer==12)
        {
			myFollowCar.HitAi();
		}
	}
	
	private void FailedWater()
	{
		thisRigidbody.useGravity = true;
		// Add some fake force ;)
		thisRigidbody.drag = 5;
		thisRigidbody.angularDrag = 0.8f;
		thisRigidbody.AddRelativeTorque(new Vector3(300,200*Utils.nbRandomSens(),200*Utils.nbRandomSens()), ForceMode.Impulse);
		// Splash Part
		Instantiate(heliSplash, thisTransform.position, thisTransform.rotation);
		// Show Win-Lost GUI
		Config.Step=Config.stepFinFailed;
		myWinLostGui.ShowResultBox(false,0,string.Empty);
	}
}
