/*
 * Spins this object about its local X axis at rotationSpeed degrees per second. Start resets the
 * speed to rotationSpeedInit.
 */
using UnityEngine;

/*
 * copter rotor
 * 
 */
 
public class HeliRotateX: MonoBehaviour {

	private Transform thisTransform;
	
	public float rotationSpeedInit = 400.0f;
	public float rotationSpeed = 400.0f;

	// Use this for initialization
	void Start () {
		thisTransform = transform;
		setSpeed(0);
	}
	
	void Update(){
		thisTransform.Rotate(new Vector3(rotationSpeed*Time.deltaTime,0,0));
	}
	
	/// <summary>
	/// Adds 200 per unit of input to the base speed. An input of 1 gives 600 at the default base,
	/// while setSpeedAbs sets the value directly.
	/// </summary>
	public void setSpeed(float one){
		rotationSpeed = rotationSpeedInit + one * 200f; 
	}
	
	public float getSpeed(){
		return rotationSpeed;
	}
	
	public void setSpeedAbs(float one){
		rotationSpeed = one;
	}
	
}
