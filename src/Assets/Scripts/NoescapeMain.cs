/*
 * Runs a catch mission. touchWater counts each AI car caught, and three catches end the mission at
 * once. Otherwise, Update ends it when every listed AI car reports isFinnish, failing if none were
 * caught. opt3 only changes the texts shown.
 */
using UnityEngine;

public class NoescapeMain : MonoBehaviour {
	
	private Write myWrite;
	public Transform BridgeRambarde;//sound
	
	public AIMain[] AIcars;
	private WinLostGui myWinLostGui;
	
	void Awake () {
		Config.winScore = "0";
		Config.currentScore = 0;
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
	}
	
	void Start()
	{
		if(Config.currentMISSION.opt3==1)
			myWrite.ecrireTopLeft("Crash all the gangsters !", 0, false);
		else if(Config.currentMISSION.opt3==2)
			myWrite.ecrireTopLeft("Stop the robber !", 0, false);
		else
			myWrite.ecrireTopLeft("Push the gangsters in the water !", 0, false);
	}
	
	void Update(){
		
		if(Config.Step!=Config.stepInGame ) return;
		// With an empty AIcars array this stays true, and the mission ends on the first in-game
		// frame.
		bool isAllFin = true;
		foreach(AIMain mycar in AIcars)
		{
			if(!mycar.isFinnish)
			{
				isAllFin = false;	
			}
		}
		if(isAllFin)
		{
			missionFin();
		}
		
	}
	
	public void touchWater(bool playMusic){
		if(Config.Step!=Config.stepInGame) return;
		
		Config.currentScore++;
		if(playMusic)
		{
			audio.Play();
		}
		
		// Finish ??
		if(Config.currentScore>=3)
		{
			missionOK ();
		}
	}
	//Mission FIN !
	private void missionFin()
	{
		if(Config.currentScore==0)
		{//No one caught !!
			myWrite.hasFailedExplication=true;
			myWrite.failedExplication = "All gangsters escaped...";
			if(Config.currentMISSION.opt3==2)
				myWrite.failedExplication = "The robber escaped...";
			
			myWrite.ecrireMission("Mission  Failed", 1);
			Config.Step=Config.stepFinFailed;
			myWinLostGui.ShowResultBox(false,0,string.Empty);
		}else{
			missionOK();
		}
	}
	
	
	//Mission DONE !
	private void missionOK()
	{
		
		// The score is opt2 minus the catches, and lower is better; with opt2 3 and two catches,
		// the score is 1.
		int score = (int)(Config.currentMISSION.opt2-Config.currentScore);
		
		if(score<=Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}else if((score<=Config.currentMISSION.star2) )
		{
			Config.winNbStar = 2;
		}else{
			Config.winNbStar = 1;
		}
		Config.winScore = score.ToString();
		// Leaving stepInGame stops Update and touchWater from ending the mission again.
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar, Config.winScore);	
	}
	
}
