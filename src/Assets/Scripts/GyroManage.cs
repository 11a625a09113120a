/*
 * Switches both beacon lights and the siren together, as one unit.
 */
using UnityEngine;

public class GyroManage : MonoBehaviour {
	
	public Gyrophare gyro1;
	public Gyrophare gyro2;
	
	public bool isActive;
	
	public Siren audioSiren;
	
	
	void Start () {
		isActive = Config.currentMISSION.isGyrophare;
		SetGyro();
	}
	
	public bool SetGyro()
	{
		
		if(isActive)
		{
			gyro1.SetActive(true);
			if(gyro2)
			gyro2.SetActive(true);
			audioSiren.Play();
		}else{
			gyro1.SetActive(false);
			if(gyro2)
			gyro2.SetActive(false);
			audioSiren.Stop();
		}
		// SetGyro applies the current flag and then inverts it, so after Start isActive holds the
		// opposite of the lit state. SetForceGyro turns everything off and sets the flag to false.
		isActive = !isActive;
		return isActive;
	}
	
	public void SetForceGyro()
	{
		gyro1.SetActive(false);
		if(gyro2)
		gyro2.SetActive(false);
		audioSiren.Stop();
		isActive = false;
	}
}
