/*
 * Runs a follow mission based on the XZ distance between the player car and an AI car. After an
 * optional start delay, each frame checks the failure conditions and tracks the largest distance
 * seen as the score. It grades that score once the AI car reports it has finished. opt3 selects
 * the variant: with 1 (escort), touching the car fails through HitAi; with 2 (tailing), being too
 * close or letting isActive stay false fails.
 */
using UnityEngine;

public class FollowCar : MonoBehaviour {
	
	
	public Transform myCar;
	public Transform aiCar;
	
	private AIMain aimainCar;
	private float maxDistance;
	
	private float distance=1000;
	
	public float DistanceFailed=2;
	
	private string Msg1 = "Try to follow the car !";
	private string Msg2 = "Escort the president ! Don't hit him";
    private string Msg3 = "Tail the car ! Not too close, not too far";
	
	private Write myWrite;
	private WinLostGui myWinLostGui;
	
	private Vector2 v2Heli;
	private Vector2 v2Car;
	
	
	public GameObject removeColider;
	
	private bool onceFinish;
	private bool Filature;
	private float minDistance;
	private GyroManage myGyrophare;
	private float countGyro;
	
	public float waitBegin;
	private float countBegin;
	
	void Start () {
		onceFinish = false;
		Config.winScore="0";
		Config.currentScore=-1;
		distance = 1000;
		maxDistance = 0;
		aimainCar = (AIMain)aiCar.GetComponent(typeof(AIMain));
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		
		v2Heli=Vector2.zero;
		v2Car=Vector2.zero;
		
		if(Config.currentMISSION.opt3==1)
		{
			Msg1=Msg2;
		}
        if (Config.currentMISSION.opt3 == 2)
        {
			Msg1=Msg3;
		}
		
		myWrite.ecrireTopLeft(Msg1, 0, false);
		
		removeColider.collider.enabled=false;
		
		if(Config.currentMISSION.opt3==2)
		{
			myGyrophare = (GyroManage)GameObject.Find("Player").GetComponent(typeof(GyroManage));
			Filature = true;
			minDistance = 2.2f;
		}
	}
	
	void Update()
	{
		// When the delay ends, countBegin is clamped to waitBegin, so this block is skipped from
		// then on.
		if(waitBegin!=0 && countBegin!=waitBegin && Config.Step==Config.stepInGame)
		{
			countBegin+=Time.deltaTime;
			if(countBegin>waitBegin)
			{
				countBegin = waitBegin;
			}else{
				return;
			}
		}
		
		if(Config.Step!=Config.stepInGame ) return;
		
		v2Heli.x = myCar.position.x;
		v2Heli.y = myCar.position.z;
		v2Car.x = aiCar.position.x;
		v2Car.y = aiCar.position.z;
		
		// Distances are floored and then divided by 10, so 57.3 units becomes 5.7. With
		// DistanceFailed 2, a distance of 21 units or more fails.
		distance = Mathf.Floor(Vector2.Distance(v2Heli, v2Car))/10; // Proche de 20-30 mètres
		
		if(distance>DistanceFailed)
		{
			missionFailed("You have been outrun...");
			return;
		}
		if(Filature)
		{
			//Le beacon (gyro // is Activated !!!
			if(!myGyrophare.isActive)
			{
				countGyro+=Time.deltaTime;
				if(countGyro>2.4f)
				{
					missionFailed("Be discreet...\nDon't active the beacon !");
				}
			}
			
			//2.2 meters = catch !
			if(distance<minDistance)
			{
				missionFailed("You have get noticed...\nYou were too close !");
				return;
			}
				
		}
		
		if(aimainCar.isFinnish && !onceFinish )
		{
			onceFinish = true;
			if(Filature)
			{
				missionOK();
				
			}else{
				// Outside tailing, the result appears 2 s later, and the failure checks above keep
				// running during that wait.
				Invoke("missionOK", 2);
			}
			return;
		}
		
		if(distance>maxDistance)
		{
			maxDistance = distance;
		}
		Config.currentScore = maxDistance;
		Config.winScore = distance.ToString("F1");// Show 0.0
	}

	private void missionFailed(string msg)
	{
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication = msg;
		myWrite.ecrireMission("Mission  Failed", 1);
		Config.Step=Config.stepFinFailed;
		myWinLostGui.ShowResultBox(false,0,string.Empty);
	}
	
	public void HitAi()
    {
		// Hits after the finish are ignored.
		if(onceFinish) return;
		
		aimainCar.PlayerHitAI();
		audio.Play();
			
		missionFailed("You have hit the president...");
	}
	
	private void missionOK()
	{
		float myResult = maxDistance;
		
		// A smaller maximum distance earns more stars.
		if(myResult<=Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}else if((myResult<=Config.currentMISSION.star2) )
		{
			Config.winNbStar = 2;
		}else{
			Config.winNbStar = 1;
		}
		Config.winScore = myResult.ToString("F1");
        
        myWrite.changeTextFin();
		
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar, Config.winScore);
	}
	
}
