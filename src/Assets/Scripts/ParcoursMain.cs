/*
 * Runs a course mission where the stars collected through getStar form the score. With opt1 1, the
 * player must also reach the Airplane and stop near it, which ends the mission. In other cases
 * missionOK only grades the stars and does not change Config.Step.
 */
using UnityEngine;

public class ParcoursMain : MonoBehaviour {
	

	private Write myWrite;
	public GameObject ActiveThisone;
	public Transform Airplane;
	private bool isBeaconEndMission;
	private WinLostGui myWinLostGui;
	private CarPhysics myPlayer;
	
	void Awake () 
	{
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		if(ActiveThisone)
			ActiveThisone.SetActive(true);
			
		isBeaconEndMission = false;
		if(Config.currentMISSION.opt1==1)
		{
			isBeaconEndMission = true;
		}
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myPlayer = GameObject.Find("Player").GetComponent<CarPhysics>();
		
	}
	
	void Start()
	{
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
        if (isBeaconEndMission)
        {
			myWrite.ecrireTopLeft("Go to the aircraft accident location\nGo fast !!", 0, true);
		}else{
			myWrite.ecrireTopLeft("Go to the parking pad", 0, true);
		}
	}
	
	void Update()
	{
		//Fin BEacon
		if(isBeaconEndMission)
		{
			if(Config.Step==Config.stepInGame || Config.Step==Config.stepInGameButNotReady)
			{
				float dist = Vector3.Distance(Airplane.position, myPlayer.transform.position);
				// currentScore2 holds the distance in steps of 8 units; for example, 90 units
				// gives 11.
				Config.currentScore2 = Mathf.RoundToInt(dist/8);
				// Arrival needs both a forward speed under 6 and a distance under 30.
				if(myPlayer.Speed<6 && dist<30)
				{
					missionOK();
				}
			}
		}
	}
	//Mission DONE !
	public void missionOK()
	{
		if(Config.currentScore>=Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}else if(Config.currentScore>=Config.currentMISSION.star2)
		{
			Config.winNbStar = 2;
		}else{
			Config.winNbStar = 1;
		}
		Config.winScore = Config.currentScore.ToString();
		
		if(isBeaconEndMission)
		{
			Config.Step = Config.stepFin;
			myWinLostGui.ShowResultBox(true,Config.winNbStar, Config.winScore);
		}
	}
	
	public void getStar()
	{
		audio.Play();
		Config.currentScore++;
	}
	
}
