/*
 * Ends a mission from a landing zone. It counts layer-8 colliders inside its trigger, and after
 * they have stayed more than 1.2 s while the parent Clignote is warning, it stops the warning. It
 * then calls missionOK on the component that matches the current mission type under the "Mission"
 * object. Finally, it sets the end step and shows the win box with the global star count and
 * score.
 */
using UnityEngine;

public class EndMission : MonoBehaviour {

	private WinLostGui myWinLostGui;
	private bool isOn;
	private float timeOn;
	private GameObject myMission;
	private Clignote myWarn;
	private int nbObject;
	
	void Start () 
	{
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWarn = (Clignote)transform.parent.GetComponent(typeof(Clignote));
		myMission = GameObject.Find("Mission");
		isOn = false;
		timeOn = 0;
		nbObject = 0;
	}

	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			isOn = true;
			// The timer restarts only when the first collider enters, so further colliders of the
			// same craft don't reset the 1.2 s wait.
			if(nbObject == 0)
				timeOn = 0;
			nbObject++;
		}
	}

	void OnTriggerExit(Collider check)
	{
		if(check.gameObject.layer == 8)
		{
			nbObject--;
			// Clamps at zero so that more exits than entries cannot leave a negative count.
			if(nbObject <=0)
			{
				isOn = false;
				nbObject = 0;
			}
		}
	}

	void Update () 
	{
		if(!isOn  || Config.Step != Config.stepInGame || !myWarn.isWarning)
			return;
		// The timer keeps running across frames only while occupied, in game and warning. Leaving
		// the zone does not reset it; only the next first entry does.
		timeOn+=Time.deltaTime;
		if(timeOn > 1.2f)
		{
			myWarn.setWarning(false);

			if(Config.currentMISSION.Type == Config.typeParcours)
				((ParcoursMain)myMission.GetComponent(typeof(ParcoursMain))).missionOK();
			else if(Config.currentMISSION.Type == Config.typeTransport)
				((TransportMain)myMission.GetComponent(typeof(TransportMain))).missionOK();
			else if(Config.currentMISSION.Type == Config.typeDemolitionCount)
				((DemolitionCount)myMission.GetComponent(typeof(DemolitionCount))).missionOK();
			else if(Config.currentMISSION.Type == Config.typeLanding)
				((LandingMain)myMission.GetComponent(typeof(LandingMain))).missionOK();
			else if(Config.currentMISSION.Type == Config.typePub)
				((PubMain)myMission.GetComponent(typeof(PubMain))).missionOK();

			Config.Step = Config.stepFin;
			myWinLostGui.ShowResultBox(true, Config.winNbStar,Config.winScore);
		}
	}
}
