/*
 * Drives a checkpoint course. Rings form a chain through myNextCheck starting at myFristCheck, and
 * only the current ring (plus its optional three-star twin) blinks and accepts a pass. Passing a
 * ring calls validCheckPoint, which moves to the next ring or finishes the course. Finishing
 * scores the stars, shows the goal message and either starts the Pad warning or reveals the
 * beacon. Without a Pad, Update ends the mission when the craft lands slowly near the beacon. Hint
 * strings cycle in the top-left every 5 s until the course is finished.
 */
using UnityEngine;

public class AirCheckMain : MonoBehaviour {

	public AirCheckWarn myFristCheck;
	private bool isFinnished;
	private Write myWrite;
	private int currentMsg;
	public string[] MsgHint;
	private Clignote myWarn;
	private float timeMsg;
	public int count3Star;
	private AirCheckWarn myCurrentCheck;
	private WinLostGui myWinLostGui;
	public AircraftPhysics myCraft;
	public Transform myAircraft;
	public GameObject Beacon;
	public BoxCollider Watter;
	private string Msg10 = "Good Work ! Go landing\nnext to the goal";
	
	void Start () 
	{
		count3Star = 0;
		isFinnished = false;
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		if(GameObject.Find("Pad"))
			myWarn = (Clignote)GameObject.Find("Pad").GetComponent(typeof(Clignote));
		myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myCurrentCheck = myFristCheck;
		myCurrentCheck.startClignote();
		ShowMsgTurn();
		if(Beacon)
			Beacon.SetActive(false);
		if(Watter)
			Watter.isTrigger = false;
	}

	private void ShowMsgTurn()
	{
		// Shows the next hint and wraps to the first after the last, so MsgHint needs at least one
		// entry.
		myWrite.ecrireTopLeft(MsgHint[currentMsg],0,false);
		currentMsg ++;
		if(currentMsg >= MsgHint.Length)
			currentMsg=0;
	}

	void Update()
	{
		if(Config.Step == Config.stepFinFailed && Watter)
			Watter.isTrigger = true;
		if(Config.Step == Config.stepInGame && !isFinnished)
		{
			timeMsg += Time.deltaTime;
			if(timeMsg > 5)
			{
				timeMsg = 0;
				ShowMsgTurn();
			}
		}
		if(isFinnished && myWarn == null && Config.Step == Config.stepInGame)
		{
			// Horizontal distance only (x and z). The mission ends with the stars fixed earlier by
			// missionOK once speed is under 0.1 within 80 units.
			float distanceBeacon = Vector2.Distance(new Vector2(Beacon.transform.position.x, Beacon.transform.position.z), new Vector2(myAircraft.position.x, myAircraft.position.z));
			if (myCraft.vitesseSpeed01 < 0.1f && distanceBeacon < 80) 
			{
				Config.Step = Config.stepFin;
				myWinLostGui.ShowResultBox(true, Config.winNbStar,Config.winScore);
			}
		}
	}

	public void validCheckPoint()
	{
		myCurrentCheck.stopClignote();
		if(myCurrentCheck.have3StarEquivalent != null)
			myCurrentCheck.have3StarEquivalent.stopClignote();
		// Three-star passes are copied into the secondary score at every pass, so it always holds
		// the count so far.
		Config.currentScore2 = count3Star;
		
		if(myCurrentCheck.myNextCheck!=null)
		{
			myCurrentCheck = myCurrentCheck.myNextCheck;
			myCurrentCheck.startClignote();
			if(myCurrentCheck.have3StarEquivalent != null)
				myCurrentCheck.have3StarEquivalent.startClignote();
		}
		else{
			if(myWarn)
				myWarn.setWarning(true);
			if(Beacon)
			{
				Beacon.SetActive(true);
				myWrite.ecrireTopLeft(Msg10, 2, true);
			}
			else
				myWrite.ecrireTopLeft(Msg10, 2, false);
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
	
	/// <summary>
	/// Only scores and latches the mission as finished. The end step and result box come later,
	/// from the landing check or from other objects.
	/// </summary>
	public void missionOK()
	{
		isFinnished = true;
		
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
	}
}
