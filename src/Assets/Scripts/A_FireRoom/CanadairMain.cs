/*
 * Runs a water-bomber mission. While the aircraft is on water, Update fills a 0–1 tank in
 * proportion to speed. While dumping is on, it drains the tank at a fixed rate and moves the
 * particle emitter under the craft. Each frame it counts extinguished CanadairFire children of
 * "AllFire". When none is alive, it moves the beacon to the landing goal and fixes the star count.
 * Landing slowly near the beacon then ends the mission. ActionBT toggles dumping, and OnGUI draws
 * the tank gauge under the top-left text label.
 */
using UnityEngine;

public class CanadairMain : MonoBehaviour {
	
	private Write myWrite;
	private bool isFinnished;
	private WinLostGui myWinLostGui;
	public BoxCollider Watter;
	public AudioSource audioStar;
	public AudioSource audioWaterfall;
	public AircraftPhysics myCraft;
	public Transform myAircraft;
	public ParticleEmitter WaterFall;
	private CanadairFire[] allChildren;
	public Transform Beacon;
	public Texture2D JaugeWater;
	public Texture2D JaugeFill;
	private Rect rectTexture;
	private Rect rectTextureFill;
	/// <summary>
	/// Tank fill fraction, kept between 0 (empty) and 1 (full) by the fill clamp and the drain
	/// floor.
	/// </summary>
	public float FillwaterCL = 0;
	private float fillwaterMin;
	private float fillwaterMax;
	public Transform BeaconFIN;
	public bool isVidange;
	private ManageGUI myGui;
	public float timeWriteFire = 7;
	private int nbFireExtinguish;
	private string Msg1 = "Get water and extinguish the fire";
	private string Msg10 = "Good Work ! Land next to the goal";
	
	
	void Awake()
	{
		myGui =  (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		allChildren = GameObject.Find("AllFire").GetComponentsInChildren<CanadairFire>();
		myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		isFinnished = false;
		// Water starts as a solid collider and only becomes a trigger after the mission fails (see
		// Update).
		Watter.isTrigger = false;
		nbFireExtinguish = 0;
	}
		
	void Start () 
	{
		WaterFall.emit = false;
		if(BeaconFIN == null)
			Beacon.gameObject.SetActive(false);
		Config.winScore = "0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		if(Config.currentMISSION.opt1==1)
			myWrite.ecrireTopLeft(Msg1,0,true);
		else
			myWrite.ecrireTopLeft(Msg1);

		// Starts repeating the fire counter text every second after timeWriteFire seconds. The
		// CancelInvoke in Update stops it once every fire is out.
		InvokeRepeating("writeFire",timeWriteFire,1);

		//fillwater jauge
		float widthB = 150*Config.WidthRatio;
		float heightB = 18*Config.WidthRatio;
		// Gauge geometry scales with WidthRatio. At a ratio of 1 the frame is 150 by 18, the fill
		// can be up to 135 wide and sits 8 in from the right edge.
		fillwaterMax = widthB - 15*Config.WidthRatio;
		fillwaterMin = 8*Config.WidthRatio;
		rectTexture = new Rect(Screen.width-widthB, myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + 4*Config.WidthRatio, widthB, heightB);
		rectTextureFill = new Rect(rectTexture.x + fillwaterMin, rectTexture.y, 0, heightB);
	}

	private void writeFire()
	{
		bool isHilight=false;
		if(Config.currentMISSION.opt1==1)
			isHilight=true;
		myWrite.ecrireTopLeft("Fire Extinguished : " + nbFireExtinguish.ToString() + " / " + allChildren.Length.ToString(),0,isHilight);
	}

	void Update()
	{
		// Once the mission has ended or failed, dumping, sound and particles are switched off
		// every frame and nothing else runs.
		if(Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed)
		{
			isVidange = false;
			audioWaterfall.Pause();
			WaterFall.emit = false;
			myGui.RefreshCanadairTexture(false);
			if(Config.Step == Config.stepFinFailed)
				Watter.isTrigger = true;
			return;
		}

		if(myCraft.Status == AircraftPhysics.StatusEnum.Water && FillwaterCL < 1)
		{
			// Fill rate is 0.22 per second at full speed (vitesseSpeed01 = 1). An empty tank
			// therefore takes about 4.5 s to fill, and longer when the aircraft is slower.
			FillwaterCL += Time.deltaTime * myCraft.vitesseSpeed01 * 0.22f;
			FillwaterCL = Mathf.Clamp01(FillwaterCL);
		}
		WaterFall.transform.position = myAircraft.position - myAircraft.forward - myAircraft.up;

		if(isVidange && FillwaterCL > 0)
		{
			// Drains at 0.09 per second, so a full tank empties in about 11 s. Reaching 0 turns
			// dumping off in the same frame.
			FillwaterCL -= Time.deltaTime * 0.09f;
			if(FillwaterCL <= 0)
			{
				FillwaterCL = 0;
				isVidange = false;
				audioWaterfall.Pause();
				WaterFall.emit = false;
				myGui.RefreshCanadairTexture(false);

			}
		}
			
		if(!isFinnished)
		{
			// Recounts every frame rather than tracking changes. nbFireExtinguish is the number of
			// children whose isLife is 0 or less, and writeFire displays it.
			bool isAllOff = true;
			nbFireExtinguish = 0;
			foreach (CanadairFire child in allChildren )
			{
				if(child.isLife > 0)
					isAllOff = false;
				else
					nbFireExtinguish++;
			}
			if(isAllOff)
			{
				CancelInvoke();
				missionPREOK();
			}
		}
		else
		{
			// Distance is measured on the horizontal plane only (x and z), so altitude is ignored.
			// The mission ends when speed is under 0.1 and the craft is within 80 units.
			float distanceBeacon = Vector2.Distance(new Vector2(Beacon.position.x, Beacon.position.z), new Vector2(myAircraft.position.x, myAircraft.position.z));
			if (myCraft.vitesseSpeed01 < 0.1f && distanceBeacon < 80) 
			{
				missionOK();
			}
		}
	}

	/// <summary>
	/// Runs once, when the last fire goes out, and sets isFinnished so Update switches to the
	/// landing check. Stars come from the score at that moment. For example, with star2 = 3, star3
	/// = 5 and a score of 4, the result is 2 stars.
	/// </summary>
	public void missionPREOK()
	{
		isFinnished = true;
		myWrite.ecrireTopLeft(Msg10, 2, true);
		if(BeaconFIN)
			Beacon.position = BeaconFIN.position;
		Beacon.gameObject.SetActive(true);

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

	public void missionOK()
	{
		Config.Step = Config.stepFin;	
		myWinLostGui.ShowResultBox(true, Config.winNbStar,Config.winScore);
	}

	public void getStar()
	{
		audioStar.Play();
		Config.currentScore += 1;
	}


	/// <summary>
	/// Draws only while in game. The y position is recomputed each frame because the label above it
	/// can change height.
	/// </summary>
	void OnGUI()
	{
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady)
			return;
		
		rectTexture.y =  myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + 4*Config.WidthRatio;
		rectTextureFill.y = rectTexture.y;
		rectTextureFill.width = fillwaterMax * FillwaterCL;
		// The fill is anchored fillwaterMin from the right edge and grows leftward. At FillwaterCL
		// 0.5 and a ratio of 1, it is 67.5 wide and starts at Screen.width − 75.5. It is drawn
		// before the frame texture so the frame overlays it.
		rectTextureFill.x = Screen.width - fillwaterMin - rectTextureFill.width;
		GUI.DrawTexture(rectTextureFill, JaugeFill);
		GUI.DrawTexture(rectTexture, JaugeWater);
	}

	/// <summary>
	/// Starts dumping only when not already dumping, the tank is not empty and the aircraft is
	/// flying. A second call while dumping stops it. Returns whether dumping is now on.
	/// </summary>
	public bool ActionBT()
	{
		if(!isVidange && FillwaterCL > 0 && myCraft.Status == AircraftPhysics.StatusEnum.Fly)
		{
			audioWaterfall.Play();
			WaterFall.emit = true;
			isVidange = true;
		}
		else if(isVidange)
		{
			audioWaterfall.Pause();
			WaterFall.emit = false;
			isVidange = false;
		}
			
		return isVidange;
	}
}
