/*
 * A checkpoint ring that blinks while it is the active one and reports a pass to its owner. In
 * upside-down missions, the owner is the parent's UpsideCheck and the ring's own renderer blinks,
 * with an "inside" child shown while active. Otherwise, the owner is the parent's AirCheckMain and
 * the "torus" child blinks. The ring starts inactive (isFinnish true) until startClignote is
 * called. Any collider entering an active ring counts as a pass, with no layer check.
 */
using UnityEngine;

public class AirCheckWarn : MonoBehaviour {

	private Renderer thisRenderer;
	private bool trigger;
	private float wait1sec;
	private Color color1;
	private Color color2;
	public bool isFinnish=true;
	private AirCheckMain myCheckmain;
	private UpsideCheck myUpsideCheck;
	public AirCheckWarn3Star have3StarEquivalent;
	public AirCheckWarn myNextCheck;
	public bool UpsideDown;
	public bool UpsideDontCare;
	private GameObject child;
	
	void Awake()
	{
		if(Config.currentMISSION.Type == Config.typeUpsideDown)
		{
			myUpsideCheck = (UpsideCheck)transform.parent.GetComponent(typeof(UpsideCheck));
			thisRenderer = renderer;
			child = transform.Find("inside").gameObject;
		}
		else
		{
			myCheckmain = (AirCheckMain)transform.parent.GetComponent(typeof(AirCheckMain));
			thisRenderer = transform.Find("torus").renderer;
		}
	}

	void Start () 
	{
		trigger = true;
		wait1sec = 0;
		color1 = new Color(0,167/255f,8/255f);
		color2 = new Color(1,0,0);
	}
	
	void Update () 
	{
		if(isFinnish)
			return;
		wait1sec += Time.deltaTime;
		// Blink cycle: after 0.4 s it turns red and stays red 0.9 s, then turns green for 0.4 s,
		// repeating every 1.3 s.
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
		if(Config.currentMISSION.Type == Config.typeUpsideDown)
			child.SetActive(false);
	}

	public void startClignote()
	{
		isFinnish = false;
		if(Config.currentMISSION.Type == Config.typeUpsideDown)
			child.SetActive(true);
	}

	void OnTriggerEnter(Collider check)
	{
		if(isFinnish) return;
		if(Config.currentMISSION.Type == Config.typeUpsideDown)
			myUpsideCheck.validCheckPoint();
		else
			myCheckmain.validCheckPoint();
	}
}
