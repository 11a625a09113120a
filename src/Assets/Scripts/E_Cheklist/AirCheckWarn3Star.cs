/*
 * The three-star twin of a checkpoint ring. It blinks green and red while active, like the main
 * ring. When something enters it, it adds one to AirCheckMain.count3Star before calling
 * validCheckPoint, so the copied secondary score already includes that pass. It starts inactive
 * until startClignote.
 */
using UnityEngine;

public class AirCheckWarn3Star : MonoBehaviour {
	
	private Renderer thisRenderer;
	private bool trigger;
	private float wait1sec;
	private Color color1;
	private Color color2;
	public bool isFinnish=true;
	private AirCheckMain myCheckmain;

	void Start () 
	{
		trigger = true;
		wait1sec = 0;
		thisRenderer = transform.Find("torus").renderer;
		myCheckmain = (AirCheckMain)transform.parent.GetComponent(typeof(AirCheckMain));
		color1 = new Color(0,167/255f,8/255f);
		color2 = new Color(1,0,0);
	}
	
	void Update () 
	{
		if(isFinnish)
			return;
		wait1sec += Time.deltaTime;
		if(trigger)
		{
			if(wait1sec >= 0.4f)
			{
				thisRenderer.material.color = color2;
				trigger = false;
				wait1sec = 0;
			}
		}
		else
		{
			if(wait1sec >= 0.9f)
			{
				thisRenderer.material.color = color1;
				trigger = true;
				wait1sec = 0;
			}
		}
	}
	
	public void stopClignote()
	{
		isFinnish = true;
		thisRenderer.material.color = color1;
	}
	
	public void startClignote()
	{
		isFinnish = false;
	}
	
	void OnTriggerEnter(Collider check)
	{
		if(isFinnish) return;
		myCheckmain.count3Star++;
		myCheckmain.validCheckPoint();
	}
}
