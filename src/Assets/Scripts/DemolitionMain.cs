/*
 * Runs a timed demolition mission. A countdown seeded from opt1 runs during play, and each
 * touchObject raises the score. When time runs out, missionOK grades the count and shows the win
 * box.
 */
using UnityEngine;

public class DemolitionMain : MonoBehaviour {
	
	private float mytime;
	
	// Variables
	public bool isFinnished;
	
	// Extra Variables
	
	private string Msg1 = "Find and destroy all of the\nobjects around you !";
	private Write myWrite;
	private float refreshDist;
	private WinLostGui myWinLostGui;
    public Rigidbody Player;
		
	// Main
	
	void Start () 
	{
		isFinnished = false;
		Config.currentScore = 0;
		// While the timer runs, winScore shows the remaining time with one decimal.
		mytime = Config.currentMISSION.opt1;
		Config.winScore = mytime.ToString("F1");
		
		isFinnished = false;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWrite.ecrireTopLeft(Msg1, 0, false);

	}
	
	// Update is called once per frame
	void Update () {
		if(Config.Step==Config.stepInGame || Config.Step==Config.stepInGameButNotReady)
		{
			if(!isFinnished)
			{
				mytime -= Time.deltaTime;
				// The timer is clamped to zero and the mission ends; isFinnished then stops any
				// further countdown.
				if(mytime<0) 
				{
					mytime=0;
					missionOK();
				}
				Config.winScore = mytime.ToString("F1");
			}
		}
			
	}
	
	public void touchObject()
	{
		Config.currentScore++;
	}
	
	public void missionOK()
	{
		isFinnished = true;
		
		// Counts reaching star3 earn 3 stars, counts reaching star2 earn 2, and all others earn 1.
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
