/*
 * Runs a carrier-landing mission. While in game, Update ends the mission once the aircraft's speed
 * is 0.1 or less within 100 horizontal units of the beacon. Stars collected beforehand through
 * getStar set the star count and score shown in the result box.
 */
using UnityEngine;

public class CarrierMain : MonoBehaviour {
	
	public Transform Beacon;
	private bool isFinnished;
	private Write myWrite;
	private WinLostGui myWinLostGui;
	public AircraftPhysics myAirCraft;
	public Transform myCraft;
	private string Msg10 = "Land on the Aircraft Carrier";
	
	void Start () 
	{
		myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		Config.winScore = "0";
		Config.currentScore = 0;
		isFinnished = false;
		myWrite.ecrireTopLeft(Msg10, 0, true);
	}

	void Update()
	{
		// After missionOK sets isFinnished, no further checks run, so the result box is shown only
		// once.
		if(Config.Step != Config.stepInGame || isFinnished)
			return;
		
		float distanceBeacon = Vector2.Distance(new Vector2(Beacon.position.x, Beacon.position.z), new Vector2(myCraft.position.x, myCraft.position.z));
		if (myAirCraft.vitesseSpeed01 <= 0.1f &&  distanceBeacon < 100) 
		{
			missionOK();
		}
	}
	
	
	public void getStar()
	{
		if(!isFinnished)
		{
			audio.Play();
			Config.currentScore += 1;
		}
	}

	public void missionOK()
	{
		isFinnished = true;
		// Star thresholds: a score at or above star3 gives 3, at or above star2 gives 2, and
		// anything lower still gives 1 star.
		if (Config.currentScore >= Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}
		else if (Config.currentScore >= Config.currentMISSION.star2)
		{
			Config.winNbStar = 2;
		}
		else
		{
			Config.winNbStar = 1;
		}
		Config.winScore = Config.currentScore.ToString();
		
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
