/*
 * Finish trigger for several mission types. The first layer-8 entry while in game latches isFin
 * and schedules FIN after 0.2 s. FIN checks the step again, then hands off to the matching main
 * component under "Mission". For checkpoint missions, it ends the mission directly with the star
 * count and score already stored in Config.
 */
using UnityEngine;

public class Endmission2 : MonoBehaviour {
	
	private WinLostGui myWinLostGui;
	private bool isFin;
	private GameObject myMission;
	
	void Start () 
	{
		isFin = false;
		myMission = GameObject.Find("Mission");
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
	}
	void OnTriggerEnter(Collider check)
	{
		if(Config.Step != Config.stepInGame)
			return;
		if(check.gameObject.layer == 8 && !isFin)
		{
			isFin = true;
			Invoke("FIN",0.2f);
		}
	}
	
	void FIN () 
	{

		// Rechecked because the mission may have ended or failed during the 0.2 s delay.
		if(Config.Step != Config.stepInGame)
			return;
		if(Config.currentMISSION.Type == Config.typePedestrian)
		{
			((PedesMain)myMission.GetComponent(typeof(PedesMain))).missionOK();
		}
		else if(Config.currentMISSION.Type == Config.typeCheckpoint)
		{
			Config.Step = Config.stepFin;
			myWinLostGui.ShowResultBox(true, Config.winNbStar,Config.winScore);
		}
		else if(Config.currentMISSION.Type == Config.typeSurvive)
		{
			((SurviveMain)myMission.GetComponent(typeof(SurviveMain))).missionOK();
		}
		else if(Config.currentMISSION.Type == Config.typeDodge)
		{
			((DodgeMain)myMission.GetComponent(typeof(DodgeMain))).missionOK();
		}

	}
}
