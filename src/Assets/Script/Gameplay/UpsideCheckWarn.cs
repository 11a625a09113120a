/*
 * Makes a checkpoint's torus blink red and green while active, and calls the parent UpsideCheck's
 * validCheckPoint when a collider enters its trigger. isFinnish starts true, so the checkpoint
 * stays idle until startClignote is called; stopClignote halts the blink and leaves the torus
 * green.
 */
using UnityEngine;

public class UpsideCheckWarn : MonoBehaviour
{
	private Renderer thisRenderer;
	private bool trigger = true;
	private float wait1sec = 0;
	private Color color1, color2;
	public bool isFinnish = true;
	public bool UpsideDown=false;
	private UpsideCheck myCheckmain;
	public AirCheckWarn3Star have3StarEquivalent;
    public AirCheckWarn myNextCheck;
    // Use this for initialization
	void Start ()
    {
		trigger = true;
		wait1sec = 0;
		thisRenderer = transform.Find("torus").renderer;
		myCheckmain = (UpsideCheck)transform.parent.GetComponent(typeof(UpsideCheck));

        color1 = new Color(0.000f, 0.654902f, 0.03137255f);
        color2 = new Color(1.000f, 0.000f, 0.000f);
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(isFinnish){return;}
		wait1sec += Time.deltaTime;
        // The torus stays green for 0.4 seconds before turning red, then red for 0.9 seconds
        // before turning green again.
        if(trigger)
        {
            if (wait1sec >= 0.4f)
            {
				thisRenderer.material.color =  color2;
				trigger = false;
				wait1sec = 0;
            }
            
        }
        else
        {
            if (wait1sec >= 0.9f)
            {
				thisRenderer.material.color =  color1;
				trigger = true;
				wait1sec = 0;
            }
            
        }
	}
	
	public void stopClignote()
	{
		isFinnish = true;
		thisRenderer.material.color =  color1;
	}
	public void startClignote()
	{
		isFinnish = false;
	}

    void OnTriggerEnter(Collider check)
    {
        // Inactive checkpoints ignore entries, so only the blinking one can be validated.
        if (isFinnish)
        {
            return;
        }
		myCheckmain.validCheckPoint();
    }
}
