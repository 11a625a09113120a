/*
 * Rights the car when it has stayed tipped over for more than 1.5 s during play. It lifts the car
 * 2 units and keeps only its heading.
 */
using UnityEngine;

public class FlipHelper : MonoBehaviour {
	
	private float m_LastTimeUp;
	private Transform thisTransform;
	
	private float MaxFlippedTime = 1.5f;
	
	void Start ()
	{
		thisTransform = transform;
	}
	
	void Update () {
		if(Config.Step!=Config.stepInGame) return;
		
		// Any frame where the up axis points above horizontal resets the timer.
		if ( thisTransform.up.y > 0 )
		{
			m_LastTimeUp = Time.time;
		} 
		else if ( Time.time - m_LastTimeUp > MaxFlippedTime )
		{
			thisTransform.Translate( 0, 2, 0, Space.World );
			
			Vector3 vecEuler = thisTransform.rotation.eulerAngles;
			thisTransform.rotation = Quaternion.Euler( 0, vecEuler.y, 0 );
		}
	}
	
}
