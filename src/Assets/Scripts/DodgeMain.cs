/*
 * Runs a dodge mission where each distinct AI car the player touches counts against the score.
 * CollisionAi records the car once and spawns an effect. Update mirrors the count into
 * Config.currentScore, and missionOK grades it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DodgeMain : MonoBehaviour {

	
	List<AIMain> aicars = new List<AIMain>();	
	private Write myWrite;
	private WinLostGui myWinLostGui;
	public Transform balloonExplode;

	private string Msg1 = "Go to the parking pad";

	void Start () {
		Config.currentScore = 0;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWrite.ecrireTopLeft(Msg1, 0, true);
	}
	
	void Update()
	{
		if(Config.Step==Config.stepInGame)
		{
			Config.currentScore = aicars.Count;
		}
	}
	
	// Ajouter un drapeau si passe dessus pour evite de refaire des particules etc...
	public void CollisionAi(AIMain aicar)
	{
		if(Config.Step!=Config.stepInGame) return;
		// The list check keeps repeated contacts with the same car from counting again or spawning
		// more effects.
		if(aicars.Contains(aicar)) return;
		
		aicars.Add(aicar);
		Instantiate(balloonExplode, aicar.transform.position+Vector3.up*2, aicar.transform.rotation);
		audio.Play ();
	}
	
	public void missionOK()
	{
		
		float myResult = Mathf.Round(Config.currentScore);
		
		// Fewer hits earn more stars. With star3 0 and star2 2, one hit gives 2 stars and three
		// hits give 1.
		if(myResult<=Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}else if((myResult<=Config.currentMISSION.star2) )
		{
			Config.winNbStar = 2;
		}else{
			Config.winNbStar = 1;
		}
		Config.winScore = myResult.ToString();
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar, Config.winScore);
	}
}
