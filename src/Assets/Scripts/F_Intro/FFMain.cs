/*
 * Runs a simple landing mission. It keeps the water collider solid until the mission fails, then
 * makes it a trigger. It ends the mission as soon as the aircraft's speed is 0.1 or less within
 * 100 horizontal units of the beacon. Success always gives 3 stars and an empty score string.
 */
using UnityEngine;

public class FFMain : MonoBehaviour {
	
	private bool isFinnished;
	private Write myWrite;
	private WinLostGui myWinLostGui;
	public AircraftPhysics myAirCraft;
	public Transform myCraft;
	public Transform Beacon;
	public Collider Watter;
	public string Msg10= "Cesna";
	
	void Start () 
	{

		if(Watter)
			Watter.isTrigger = false;

		myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		Config.winScore = "0";
		Config.currentScore = 0;
		isFinnished = false;
		myWrite.ecrireTopLeft(Msg10, 0, true);
	}

	void Update()
	{
		if(Config.Step == Config.stepFinFailed && Watter)
		{
			Watter.isTrigger = true;
		}


		// After missionOK sets isFinnished, this returns early, so the result box is shown only
		// once.
		if(Config.Step != Config.stepInGame || isFinnished)
			return;

		
		float distanceBeacon = Vector2.Distance(new Vector2(Beacon.position.x, Beacon.position.z), new Vector2(myCraft.position.x, myCraft.position.z));
		if (myAirCraft.vitesseSpeed01 <= 0.1f &&  distanceBeacon < 100) 
		{
			missionOK();
		}
	}

	public void missionOK()
	{
		isFinnished = true;
		Config.winNbStar = 3;
		Config.winScore = string.Empty;
		
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar,Config.winScore);
	}
}
