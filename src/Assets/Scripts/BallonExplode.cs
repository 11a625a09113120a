/*
 * Drives a rigidbody in five-second cycles. For the first second it is pushed along a random
 * horizontal heading, pulled down and spun. It then coasts until the timer drops below zero and
 * new random values are drawn.
 */
using UnityEngine;

public class BallonExplode : MonoBehaviour {
	
	private float wait;
	private float angle;
	private float force;
	private float forceAnlgeX;
	private float forceAnlgeY;
	private float forceAnlgeZ;
	private float maxTime = 5;
	
	void Start () {
		wait = maxTime;
		force = 1;
		setRandomSens();
	}
	
	void FixedUpdate () {
		wait -= Time.fixedDeltaTime;
		if(wait>4){
			rigidbody.AddForce(force*Mathf.Cos(angle*Mathf.Deg2Rad), -1, force*Mathf.Sin(angle*Mathf.Deg2Rad), ForceMode.Acceleration);
			rigidbody.AddRelativeTorque(forceAnlgeX, forceAnlgeY, forceAnlgeZ);
		}else if(wait<0){
			wait = maxTime;
			setRandomSens();
		}
	}
	
	private void setRandomSens()
	{
		// The integer Range overloads exclude the upper bound, so angles fall in -180..179 and
		// torques in -10..9.
		angle = Random.Range(-180, 180);
		forceAnlgeX = Random.Range(-10, 10);
		forceAnlgeY = Random.Range(-10, 10);
		forceAnlgeZ = Random.Range(-10, 10);
	}
}
