/*
 * Counts Update calls in each one-second window of game time and uses each finished count to
 * switch the global Config.LOW_FPS flag. The flag only changes after more than three seconds in a
 * row on the other side of Config.constLowFps1, unless forceLOWFPS holds it on. When low mode is
 * entered with a count at or below constLowFps2, VERY_LOW_FPS is also set. OnGUI shows the flag
 * and the last count only in debug mode.
 */
using UnityEngine;

public class Fps : MonoBehaviour {

	private float lastTime;
	private int nbFPS;
	private int currentFPS;
	private int countLowFps;

	void Start () 
	{
		countLowFps = 0;
		lastTime = Time.time;
		nbFPS = 0;
	}
	
	
	void Update () 
	{
		// At each one-second boundary, the frame count is judged, copied to nbFPS for display and
		// reset; that boundary frame is not counted. The else branch resets the streak whenever a
		// second does not call for a switch, so e.g. 3 low seconds and then 1 good one start over
		// at 0.
		if(Time.time - lastTime >= 1)
		{
			if(Config.LOW_FPS && currentFPS >= Config.constLowFps1 && !Config.forceLOWFPS)
			{
				countLowFps++;
				if(countLowFps > 3)
				{
					countLowFps = 0;
					Config.LOW_FPS = false;
				}
			}
			else if(!Config.LOW_FPS && currentFPS < Config.constLowFps1)
			{
				countLowFps++;
				if(countLowFps > 3)
				{
					countLowFps = 0;
					if(currentFPS <= Config.constLowFps2)
						Config.VERY_LOW_FPS = true;
					Config.LOW_FPS = true;
				}
			}
			else
			{
				countLowFps = 0;
			}


			lastTime = Time.time;
			nbFPS = currentFPS;
			currentFPS = 0;
		}
		else
		{
			currentFPS++;
		}
	}
	void OnGUI()
	{
		if(!Config.DEBUG)
			return;
		GUI.skin = Config.guiskin;
		GUI.skin.GetStyle("Label").fontSize = Mathf.RoundToInt(14*Config.WidthRatio);
		GUI.Label(new Rect(Screen.width -100*Config.WidthRatio, Screen.height -25*Config.HeightRatio ,90*Config.WidthRatio,25*Config.HeightRatio), Config.LOW_FPS + " : " + nbFPS, "Label");
	}

}
