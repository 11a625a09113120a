/*
 * Runs the bird-finding mission: it times the player, tracks the distance to the nearest bird not
 * yet out, and moves a beacon onto that bird. Each BirdExtOne under the Mission object is expected
 * to call OneMore when frightened. Once every bird is out, OneMore rates the time in stars and
 * sends the player back to the pad. Results go through the shared Config score fields.
 */
using UnityEngine;

public class BirdExt : MonoBehaviour {

	private Write myWrite;
	

	public bool isFinished = false;
	private float mytime = 0;
	
	private BirdExtOne[] allChildren;
	
	private Clignote myWarn;
	
	private Transform myHover;
		
	public GameObject Beacon;
	private Vector3 InitBeaconPos;
	
	private float refreshDist = 1;
	
	// Use this for initialization
	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		
		isFinished = false;
		myWrite = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		
		// Start relies on objects named Main Camera, Mission, Player and Pad existing in the
		// scene.
		allChildren = GameObject.Find("Mission").GetComponentsInChildren<BirdExtOne>();

		myHover = GameObject.Find("Player").transform;
		myWarn = GameObject.Find("Pad").GetComponent(typeof(Clignote)) as Clignote;

		myWrite.ecrireTopLeft("Find and frightens the 5 birds !",0,true);
		
		InitBeaconPos = Beacon.transform.position;
		Beacon.SetActive(false);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		// inGame or inGame but not ready
		if ((Config.Step != Config.stepInGame) && (Config.Step != Config.stepInGameButNotReady))
			return;
		
		if (isFinished)
			return;
		
		// With no bird left, minDist stays 1000 and currentScore2 becomes 62.5.
		float minDist = 1000;
		for (int i=0;i<allChildren.Length;i++){
			if (allChildren[i].isOut)
				continue;
			float calcLocalDist = Vector3.Distance(myHover.position,allChildren[i].transform.position);
			if (calcLocalDist < minDist){
				minDist = calcLocalDist;
			}
		}
		
		Config.currentScore2 = (minDist/16);
		
		refreshDist+=Time.deltaTime;
		// refreshDist starts at 1, so the beacon snaps to the nearest bird on the first frame and
		// then every 0.8 seconds.
		if (refreshDist >= 0.8f){
			refreshDist = 0;
			float minDist2 = 10000;
			foreach(BirdExtOne tmpObj in allChildren)
			{
				if (tmpObj.isOut)
					continue;
				
				float calcLocalDist2 = Vector3.Distance(myHover.position,tmpObj.transform.position);
				if (calcLocalDist2 < minDist2){
					minDist2 = calcLocalDist2;
					Beacon.transform.position = tmpObj.transform.position;
				}
			}
		}
		
		
		// The timer runs only once play is ready, while the distance and beacon updates above also
		// run before that.
		if (Config.Step == Config.stepInGameButNotReady)
			return;
		
		mytime+=Time.deltaTime;
		Config.winScore = mytime.ToString("F1");

	}
	
	
	// found a bird, one less isOut
	public void OneMore(){
		// This local, not the field, records whether every bird is out; the field keeps the finish
		// from running twice.
		bool isFinished = true;
		Config.currentScore++;
		
		foreach(BirdExtOne tmpObj in allChildren)
		{
			if (tmpObj.isOut == false){
				isFinished = false;
				break;
			}
		}
		if (isFinished && !this.isFinished){
			this.isFinished = true;
			myWarn.setWarning(true);
			Beacon.transform.position = InitBeaconPos;
			Beacon.SetActive(true);
			Config.currentScore2 = -1;
			myWrite.ecrireTopLeft("The Birds have left the park\nGo to the parking pad",0,true);
			
			// The time rounded to a tenth decides the stars: 42.37 becomes 42.4, which earns 3
			// stars if it is at or under star3.
			float final = Mathf.Round(mytime * 10)/10;
			if (final <= Config.currentMISSION.star3){
				Config.winNbStar = 3;
			}else if (final <= Config.currentMISSION.star2){
				Config.winNbStar = 2;
			}else {
				Config.winNbStar = 1;
			}
			
			Config.winScore = final.ToString("F1");
		}
	}
}
