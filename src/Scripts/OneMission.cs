/*
 * Holds one mission's settings, which the mission scripts read through Config.currentMISSION. Type
 * selects which controller a checkpoint reports to, opt1 serves as a mode in CheckMain and as a
 * lap count in CheckWarn, and star3 and star2 are the score limits for three and two stars, where
 * lower is better.
 */
using UnityEngine;


public class OneMission  {
	
	public int idAircraft=1;	// 0,1,2,3
	
	public int Id=1;	
	public int Type=0;	
	public string strType="";
	public string Scene="FreeFlight";	
		
	public bool HasSB=false;
	public int TypeSB=0;	// 1,2,3,4
	
	public float initSpeed=0;
	public bool EndEngineContinue=false;
	public bool HasGearRetract=true;
	
	public float star3=0;
	public float star2=0;
	
	public float opt1=0;
	public float opt2=0;
	public float opt3=0;
	
	public bool BeginWater=false;
	
	// si < 0 => valeur pas modifie
	public bool ezPitch=true;
	public bool ezRoll=true;	

	public float forceHeightDamping=-1;
	public float forceRotationDamping=-1;
	public float forceMinAngle=-1;
	public float forceDistanceCam=-1;	
	public int forceAngleCam=-1;	// 1,2,3,4
		
	public Vector3 initCam=new Vector3(0,100,0);
	
	public string starmsg="";
	public string starunite="";
	/// <summary>
	/// The default "&lt;=" signs match how the shown missions compare scores to star3 and star2.
	/// </summary>
	public string starsigne3="<=";
	public string starsigne2="<=";
	
	public string introCam1="";
	public string introCam2="";
	public string introCam3="";
	
	public string line1="";
	public string line2="";	
	
	public bool isGyrophare=false;
}
