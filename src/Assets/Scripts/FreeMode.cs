/*
 * Runs free driving. Awake activates the car chosen in Config.CurrentCar, and Start stores 3 in
 * the mission's PlayerPrefs entry. OnGUI draws three car buttons; each stores a new choice and
 * reloads the scene.
 */
using UnityEngine;

public class FreeMode : MonoBehaviour {
	
	public GameObject[] allCars;
	
	private Rect carBT;
	
	float SizeBTW;
	float SizeBTH;
	
	void Awake()
	{
		allCars[Config.CurrentCar].SetActive(true);
		
		SizeBTW = 70*Config.WidthRatio;
		SizeBTH = SizeBTW*0.7f;
	}
	
	void Start()
	{
		PlayerPrefs.SetInt("mission_"+Config.currentMISSION.Id.ToString(), 3);
	}
	
	void OnGUI ()
	{
		if(Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
		
		GUI.skin = Config.guiskin;
		GUI.depth = 1;
		
		// The buttons are right-aligned. Each step adds one width plus 10 scaled pixels, so the
		// last button ends 10 scaled pixels from the edge.
		carBT = new Rect(Screen.width - 10*Config.WidthRatio*3 - SizeBTW*3, 5*Config.HeightRatio, SizeBTW, SizeBTH);
		
		if(GUI.Button(carBT,string.Empty, "Car1BT"))
		{
			Config.CurrentCar = 0;
			Application.LoadLevel(Application.loadedLevel);
		}
		carBT.x+=SizeBTW+10*Config.WidthRatio;
		if(GUI.Button(carBT,string.Empty, "Car2BT"))
		{
			Config.CurrentCar = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
		carBT.x+=SizeBTW+10*Config.WidthRatio;
		if(GUI.Button(carBT,string.Empty, "Car3BT"))
		{
			Config.CurrentCar = 2;
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
