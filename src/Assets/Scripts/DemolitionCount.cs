/*
 * Runs a mission that counts objects hit. The score resets at start, each touchObject adds one,
 * and missionOK converts the count to stars and shows the win box.
 */
using UnityEngine;

public class DemolitionCount : MonoBehaviour {
	
	// Variables
	public bool isFinnished;
	
	// Extra Variables
	
	private string Msg1 = "Clear the road : Destroy all of the\nobjects on the road !";
	private Write myWrite;
	private float refreshDist;
	private WinLostGui myWinLostGui;
		
	// Main
	
	void Start () 
	{
		isFinnished = false;
		Config.currentScore = 0;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWrite.ecrireTopLeft(Msg1, 0,true);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void touchObject()
	{
		Config.currentScore++;
	}
	
	public void missionOK()
	{
		isFinnished = true;
		
		// Higher counts earn more stars. With star3 10 and star2 6, a count of 7 gives 2 stars,
		// and any count under 6 gives 1.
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
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar, Config.winScore);
	}
}
