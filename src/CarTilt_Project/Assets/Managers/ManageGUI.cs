/*
 * Lays out the on-screen touch controls (steering wheel, vertical and horizontal pads, centre pad,
 * brake and action buttons) and draws the pause button. Awake first computes every size from the
 * screen ratios, then shrinks or overrides them for tablet and mini devices. It then finds each
 * control object by name, sets its pixel rectangle, mirrored when Config.leftHand is set, and
 * calls its StartMe. The public sizes and rectPause are read by other scripts after Awake has run,
 * and the pause button hands control to PauseGui.askForPause.
 */
using UnityEngine;

public class ManageGUI : MonoBehaviour
{
	public GUITexture guiSteerPad;
	public GuiSteerWheel padSteerPad;

	public GUITexture guiLeftPad;
	public GuiPadVertical padLeftPad;

	public GUITexture guiRightPad;
	public GuiPadHorizontale padRightPad;

	public GUITexture guiCenterPad;
	public GuiPad padCenterPad;

	public Rect rectPause;

	public GuiButton buttonAction;
	public GUITexture guiAction;

    public GuiButton buttonBreak;
    public GUITexture guiBreak;

	/// <summary>
	/// Loaded only for Canadair missions; otherwise both stay null.
	/// </summary>
	private Texture2D Canadair0  = null;
	private Texture2D Canadair1 = null;

    private Texture2D Break0 = null;
    private Texture2D Break1 = null;

    public float posXTool;
    public float posYTool;

    public float size_ToolX;
    public float size_GearY;

    private PauseGui pauseMenu;

    public float size_Pad = 208;
    public float size_OneBTX = 80;
    public float size_CameraX = 48;
    public float size_FireX = 150;
    public float size_FireY = 70;

    public float pad_8 = 8;
    public float padY_8 = 8;
    public float pad_16 = 16;
    public float pad_20 = 20;
    public float pad_32 = 32;
    public float pad_40 = 40;

	void Awake ()
	{
        // Always 0, so it adds nothing to the vertical offsets below.
        float compY = 0;
		if (Config.currentMISSION.TypeSB == Config.typeSBCanadair) {
			Canadair0 = (Texture2D)Resources.Load ("img/canadair0");
			Canadair1 = (Texture2D)Resources.Load ("img/canadair1");
		} 

        // Break0 holds "img/break1" and Break1 holds "img/break0"; RefreshBreakTexture selects
        // Break0 when its flag is true.
        Break0 = (Texture2D)Resources.Load("img/break1");
        Break1 = (Texture2D)Resources.Load("img/break0");

        float ratioX = Config.WidthRatio;
        float ratioY = Config.HeightRatio;
        
        // Base sizes scale with the screen ratios. For example, WidthRatio 2 gives size_Pad 396
        // and size_OneBTX 160.
        size_Pad = 198 * ratioX;
        size_OneBTX = 80 * ratioX;
        size_CameraX = 60 * ratioX;
        size_FireX = 150 * ratioX;
        size_FireY = 70 * ratioY;
         

        pad_8 = 8 * ratioX;
        padY_8 = 8 * ratioY;
        pad_16 = 16 * ratioY;
        pad_20 = 20 * ratioY;
        pad_32 = 32 * ratioX;
        pad_40 = 40 * ratioX;

        if (Config.Tablette)
        {
            // Tablets cap each size at a DPI-based value instead. At 328 dpi the ratio is
            // 1.6*328/164 = 3.2, so size_Pad is at most 150*3.2 = 480.
            ratioX = 1.6f * Config.screenDPI / 164f;
            ratioY = 1.6f * Config.screenDPI / 164f;

            size_Pad = Mathf.Min(size_Pad, 150 * ratioX);
            size_OneBTX = Mathf.Min(size_OneBTX, 71 * ratioX);
            size_CameraX = Mathf.Min(size_CameraX, 50 * ratioX);
            size_FireX = Mathf.Min(size_FireX, 130 * ratioX);
            size_FireY = Mathf.Min(size_FireY, 61 * ratioY);
           
            pad_8 = Mathf.Min(pad_8, 8 * ratioX);
            pad_16 = Mathf.Min(pad_16, 16 * ratioY);
            pad_20 = Mathf.Min(pad_20, 20 * ratioY);
            pad_32 = Mathf.Min(pad_32, 32 * ratioX);
            pad_40 = Mathf.Min(pad_40, 40 * ratioX);
        }

        if (Config.MiniTablette)
        {
            // Same idea with a 306 divisor. Because Mathf.Min is used again, a device flagged as
            // both tablet kinds keeps the smaller of the two caps.
            ratioX = 1.6f * Config.screenDPI / 306f;
            ratioY = 1.6f * Config.screenDPI / 306f;

            size_Pad = Mathf.Min(size_Pad, 192 * ratioX);
            size_OneBTX = Mathf.Min(size_OneBTX, 80 * ratioX);
            size_CameraX = Mathf.Min(size_CameraX, 60 * ratioX);
            size_FireX = Mathf.Min(size_FireX, 150 * ratioX);
            size_FireY = Mathf.Min(size_FireY, 70 * ratioY);

            pad_8 = Mathf.Min(pad_8, 8 * ratioX);
            padY_8 = Mathf.Min(padY_8, 8 * ratioY);
            pad_16 = Mathf.Min(pad_16, 16 * ratioY);
            pad_20 = Mathf.Min(pad_20, 20 * ratioY);
            pad_32 = Mathf.Min(pad_32, 32 * ratioX);
            pad_40 = Mathf.Min(pad_40, 40 * ratioX);
        }

        if (Config.Mini)
        {

            // Multiplying by 1 leaves the ratio unchanged. These are plain assignments, not
            // Mathf.Min, so on Mini devices they replace any earlier tablet cap, using whatever
            // ratio the tablet branches last set.
            ratioX *= 1f;
            ratioY *= 1f;

            size_Pad = 204 * ratioX;
            size_OneBTX = 80 * ratioX;
            size_CameraX = 60 * ratioX;
            size_FireX = 165 * ratioX;
            size_FireY = 77 * ratioY;


            pad_8 = 8 * ratioX;
            pad_16 = 15 * ratioY;
            pad_20 = 18 * ratioY;
            pad_32 = 20 * ratioX;
            pad_40 = 38 * ratioX;
        }

        
       
        // The horizontal pad is 1.4 pads wide and one third of that tall. With size_Pad 198, that
        // is 277.2 by 92.4, and the vertical pad uses the same 92.4 as its width.
        float sizeRightPad = (size_Pad * 1.4f);      
        float right = (sizeRightPad) / 3;
        
		guiLeftPad = (GUITexture)GameObject.Find("LeftPad").GetComponent (typeof(GUITexture));		
        padLeftPad  = (GuiPadVertical)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadVertical));
        
        guiRightPad = (GUITexture)GameObject.Find("RightPad").GetComponent(typeof(GUITexture));
        padRightPad = (GuiPadHorizontale)GameObject.Find("RightPad").GetComponent(typeof(GuiPadHorizontale));

        guiSteerPad = (GUITexture)GameObject.Find("SteerPad").GetComponent(typeof(GUITexture));
        padSteerPad = (GuiSteerWheel)GameObject.Find("SteerPad").GetComponent(typeof(GuiSteerWheel));

        buttonBreak = (GuiButton)GameObject.Find("BreakButton").GetComponent(typeof(GuiButton));
        guiBreak = (GUITexture)GameObject.Find("BreakButton").GetComponent(typeof(GUITexture));

        buttonAction = (GuiButton)GameObject.Find("ActionButton").GetComponent(typeof(GuiButton));
        guiAction = (GUITexture)GameObject.Find("ActionButton").GetComponent(typeof(GUITexture));

		guiCenterPad = (GUITexture)GameObject.Find("CenterPad").GetComponent (typeof(GUITexture));		
		padCenterPad  = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));

		pauseMenu =(PauseGui)GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));
		
		
		// Half grey and partly transparent. The centre pad is not tinted and keeps its own colour.
		Color colorControl = new Color(0.5f, 0.5f, 0.5f, 0.392156862f);
		
		guiLeftPad.color = colorControl;
		guiRightPad.color = colorControl;		
        guiSteerPad.color = colorControl;
        guiBreak.color = colorControl; 
        guiAction.color = colorControl;
               		
		float start_x = (pad_32 + pad_8);
		
		if (Config.leftHand)
			start_x = (Screen.width - right - (pad_32 + pad_8));

       
        guiLeftPad.pixelInset =  new Rect(start_x, (pad_32 + compY), right, size_Pad*1.28f);
        // Each StartMe call runs only after its pixelInset has been assigned.
        padLeftPad.StartMe();
        
		start_x = (Screen.width - sizeRightPad - pad_32);
		if (Config.leftHand)
			start_x = (pad_32);
		
		guiRightPad.pixelInset = new Rect(start_x, (pad_32 + compY) + pad_8, sizeRightPad, right);
		padRightPad.StartMe();
		
		
		start_x = (Screen.width - size_Pad*1.1f - pad_32);
		if (Config.leftHand)
			start_x = (pad_32);
		
		guiSteerPad.pixelInset = new Rect(start_x, (pad_32 + compY), size_Pad * 1.1f, size_Pad * 1.1f);
		padSteerPad.StartMe();


        // The brake sits just past the vertical pad: its left margin plus its width plus one more
        // pad_32.
        start_x = (pad_32 + pad_8) + right + pad_32;

		if (Config.leftHand)
			start_x = (Screen.width - right - (pad_32 + pad_8) - (pad_32 + (size_OneBTX*1.2f)));
		

        guiBreak.pixelInset = new Rect(start_x, (pad_32 + compY), size_OneBTX*1.2f, size_OneBTX*1.2f);
        buttonBreak.StartMe();


		// The x position and the margin subtracted twice from the width keep the centre pad clear
		// of both side controls. It starts at 35% of the screen height and is half the screen
		// tall.
		guiCenterPad.pixelInset = new Rect(size_Pad*1.1f+(pad_32*1.5f), Screen.height*0.35f, Screen.width-((size_Pad*1.1f+(pad_32*1.5f))*2), Screen.height / 2f);
        padCenterPad.StartMe();


		
		
		// The pause button is a square in the top-left corner in OnGUI coordinates. ToolBoard
		// places its speed label relative to this rectangle.
		rectPause =  new Rect(0, 0, size_CameraX, size_CameraX);

		if (Config.currentMISSION.HasSB)
		{
			// In pad modes 1 and 2, the action button goes on the far side, raised by half a pad
			// above the lower controls. Any other mode puts it near the corner.
			if (Config.PadMode == 1 || Config.PadMode == 2)
			{
				start_x = Screen.width - size_OneBTX - pad_32;
				if (Config.leftHand)
					start_x = pad_32;
				
				guiAction.pixelInset = new Rect(start_x, (size_Pad/2 + (pad_32 + pad_32 + compY)), size_OneBTX, size_OneBTX);
				
			}
			else{
				start_x = pad_32 * 2;
				if (Config.leftHand)
					start_x = Screen.width - size_OneBTX - start_x;	
				guiAction.pixelInset = new Rect(start_x, (pad_32 * 2), size_OneBTX, size_OneBTX);
			}
			buttonAction.StartMe();
		}
		else{
			// Hidden when the mission has no SB. guiAction is still assigned, so
			// RefreshCanadairTexture can still set its texture.
			guiAction.gameObject.SetActive(false);
		}

        posXTool = 0f;
        size_ToolX = size_OneBTX;
        posYTool = 5 * Config.HeightRatio;
	}

    void Start()
    {
        // Start runs after Awake, so guiBreak and both brake textures are already set here.
        RefreshBreakTexture(Config.currentMISSION.isGyrophare);
    }

	public void RefreshCanadairTexture(bool onoff)
	{
		// Outside Canadair missions, both textures are null and this assigns null.
		if (onoff)
			guiAction.texture =(Texture)Canadair0;
		else
			guiAction.texture =(Texture)Canadair1;
	}

    public void RefreshBreakTexture(bool onoff)
    {
        if (onoff)
            guiBreak.texture = (Texture)Break0;
        else
            guiBreak.texture = (Texture)Break1;
    }

	void  OnGUI  ()
	{
		// No pause button is drawn once the mission has ended, either way.
		if (Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed)
			return;
		
		GUI.skin = Config.guiskin;
	
		// Each click toggles the pause state through PauseGui.
		if ( GUI.Button(rectPause, string.Empty,"PauseBT")) {
			pauseMenu.askForPause();	
		}
	}
}
