/*
 * Runs a checkpoint course made of AirCheckWarn objects chained by myNextCheck, where each
 * checkpoint may require upright or inverted flight. validCheckPoint judges the aircraft's bank: a
 * wrong attitude only plays a failure sound, while a right one stops the current blink and moves
 * to the next checkpoint. After the last checkpoint the player must land near the Beacon if the
 * scene has one; otherwise missionOK runs after one second. Stars collected along the way add
 * points through getStar.
 */
using UnityEngine;

/*********************************
 * 
 * Acrobatics mission :
 * - Fly through each checkpoint, upside down where required
 *  
 *********************************/
public class UpsideCheck : MonoBehaviour
{
    public AirCheckWarn myFristCheck;
    
    private Write myWrite;
	private bool isFinnished = false;
	private AirCheckWarn myCurrentCheck;

    public Transform myAircraft;
    public AircraftPhysics myAircraft2;
    private Transform Beacon;
	
	public string[] MsgHint;
	private int currentMsg;
	private float timeMsg;
	
	private string Msg10 = "Good Work ! Land next to the goal";
	
	private int count3Star;
	
	public AudioClip ok, nok, star;
    private WinLostGui myWinLostGui;
    private bool beaconActive=false;
	// Use this for initialization
	void Start ()
    {
        beaconActive = false;
        count3Star = 0;
		isFinnished = false;
        Config.winScore = "0";
        Config.currentScore = 0;
        Config.currentScore2 = 0;
		// The Beacon is looked up by name before it is hidden, because GameObject.Find only
		// returns active objects.
		if(GameObject.Find("Beacon"))
		{
			Beacon = GameObject.Find("Beacon").transform;
		}
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent(typeof(Write));
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myCurrentCheck = myFristCheck;
		myCurrentCheck.startClignote();
		
		
		ShowMsgTurn();
		
		if(Beacon)
		{
			Beacon.gameObject.SetActive(false);
		}
	}
	
	void ShowMsgTurn()
    {
		myWrite.ecrireTopLeft(MsgHint[currentMsg],0);
        currentMsg++;
        if (currentMsg >= MsgHint.Length)
        {
            currentMsg = 0;
        }
	}

    void Update()
    {
        if (Config.Step == Config.stepInGame && !isFinnished)
        {
            timeMsg += Time.deltaTime;
            // Hints stop rotating once the beacon is shown, so the landing instruction stays on
            // screen.
            if (timeMsg > 5 && !beaconActive)
            {
                timeMsg = 0;
                ShowMsgTurn();
            }

			if (Beacon && beaconActive)
			{
				float distBeacon = Vector2.Distance(new Vector2(Beacon.position.x, Beacon.position.z), new Vector2(myAircraft.position.x, myAircraft.position.z));
				// A landing counts when the speed is under 0.1 and the ground-plane distance to
				// the beacon is under 80.
				if (myAircraft2.vitesseSpeed01 < 0.1f && distBeacon < 80)
				{
					missionOK();
				}
			}
        }
    }
    public void validCheckPoint()
    {
		
        // Absolute bank angle, where above 90 means inverted. Example: a bank of -170 gives 170,
        // which passes only a checkpoint marked UpsideDown or UpsideDontCare.
        float angleZ = Mathf.Abs(Utils.Angle180(myAircraft.eulerAngles.z));
        //si pas win
        if((!myCurrentCheck.UpsideDontCare && (angleZ > 90 && !myCurrentCheck.UpsideDown))||(!myCurrentCheck.UpsideDontCare && myCurrentCheck.UpsideDown && angleZ<=90))
		{
			this.audio.clip = nok;
			this.audio.Play();
		}
		else 
		{
			//On passe au checkpoint suivant
			this.audio.clip = ok;
			this.audio.Play();
			
			myCurrentCheck.stopClignote();
			// A paired three-star checkpoint, when set, stops blinking together with the current
			// one and starts with the next one.
			if(myCurrentCheck.have3StarEquivalent!=null)
			{
				myCurrentCheck.have3StarEquivalent.stopClignote();
			}
            //Check point suivant
            Config.currentScore2 = count3Star;
			// With no next checkpoint the course is complete.
			if(myCurrentCheck.myNextCheck != null)
			{
				myCurrentCheck = myCurrentCheck.myNextCheck;
				myCurrentCheck.startClignote();
				if(myCurrentCheck.have3StarEquivalent!=null)
				{
					myCurrentCheck.have3StarEquivalent.startClignote();
				}
			}
            //Sinon c'est la fin
			else if(Beacon)
			{
				if(Beacon)
				{
					Beacon.gameObject.SetActive(true);
				}
                beaconActive = true;
                myWrite.ecrireTopLeft(Msg10, 2,true);
			}
			else
			{
				Invoke("missionOK", 1f);
			}
		}
	}
	
	public void getStar()
    {
		// Once missionOK has run, stars no longer add points.
		if(!isFinnished)
        {
            this.audio.clip = star;
			this.audio.Play();
		    Config.currentScore++;
		}
	}
	
	// Mission OK
	public void missionOK()
    {
		// This flag stops Update's checks and getStar from acting after the result is shown.
		isFinnished = true;
	    // DEFINE SCORE !!
	    if(Config.currentScore>=Config.currentMISSION.star3)
        {
	        Config.winNbStar = 3;
	    }
        else if(Config.currentScore>=Config.currentMISSION.star2)
        {
	        Config.winNbStar = 2;
	    }
        else
        {
	        Config.winNbStar = 1;
	    }
	    Config.winScore = Config.currentScore.ToString();
	    
	    // Show final result
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
