/*
 * A vertical throttle lever drives position.y from one latched finger. Above a zero line,
 * position.y follows a 0..1 target. In a lower band it follows 0, or -1 when the player's
 * AircraftPhysics reports Fly and the finger is in the lower half of that band. The touch rect
 * reaches below the texture. A full-width child MobilePad bar is redrawn at the level of
 * position.y. StartMe must run first; ThrottleCmdSet lets other code force the value and bar, and
 * ThrottleCmdSwitch swaps the ground and flight textures.
 */
using UnityEngine;


public class GuiPadThrotle : MonoBehaviour
{


    //------------------------------------------
    //private--
    //------------------------------------------

    private GUITexture myGui;
    public Vector2 position; // -1  et 1 sur les axes
    /// <summary>
    /// Target that position.y moves toward through Utils.SmoothFollow in UpdateMe.
    /// </summary>
    private Vector2 targetPosition; // -1  et 1 sur les axes
    private bool isActive = false;
    int lastFingerId = -1;
    GUITexture guiMobilePad;
    public Texture2D PadGround;
    public Texture2D PadFly;
    float mobilePadHeight;
    float mobilePadHeightDIV2;
    float mobilePadYcenter;
   
    Rect MobilePadRect;
    float PositionY0;
    float SizeYTop;
    float SizeYBot;
    /// <summary>
    /// Found from the object named Player in StartMe; only its Status is read.
    /// </summary>
    AircraftPhysics myAircraft;
    Rect VirtualTouchRect;

    //---externe
    public int status;
    //------------------------------------------

    //---------------------------------------------------------------------------------
    public void StartMe()
    {

        myAircraft = GameObject.Find("Player").GetComponent(typeof(AircraftPhysics)) as AircraftPhysics;

        myGui = GetComponent(typeof(GUITexture)) as GUITexture;

        // Keeps the inset's x and width but starts 0.2 of its height lower and is that much
        // taller, so its top matches the inset's top. Example: inset y 100, height 200 gives rect
        // y 60, height 240, top 300.
        VirtualTouchRect = new Rect(myGui.pixelInset.x,
                        myGui.pixelInset.y - (myGui.pixelInset.height * 0.2f),
                        myGui.pixelInset.width,
                        myGui.pixelInset.height + (myGui.pixelInset.height * 0.2f)
            );
        // The upper 80% maps to 0..1 and the lower 20% is the band, with PositionY0 the boundary.
        // With the inset above: SizeYTop 160, SizeYBot 40, PositionY0 140.
        SizeYTop = myGui.pixelInset.height *0.8f;
        SizeYBot = myGui.pixelInset.height - SizeYTop;
        PositionY0 =(myGui.pixelInset.y + SizeYBot);

        isActive = true;
        position = Vector2.zero;
        targetPosition = Vector2.zero;

        guiMobilePad = (GUITexture)transform.FindChild("MobilePad").GetComponent(typeof(GUITexture));

        // The bar is 8.6% of the inset height; mobilePadYcenter centres it on the zero line.
        mobilePadHeight = (myGui.pixelInset.height) * 0.086f;
        mobilePadHeightDIV2 = mobilePadHeight / 2;
        mobilePadYcenter = PositionY0 - mobilePadHeightDIV2 ;

        MobilePadRect = new Rect(myGui.pixelInset.x, mobilePadYcenter, myGui.pixelInset.width, mobilePadHeight);
        guiMobilePad.pixelInset = MobilePadRect;
    }
    //---------------------------------------------------------------------------------
    public void ResetPad()
    {
        // position is kept, so the throttle value persists after the finger lifts.
        lastFingerId = -1;
        status = Config.touchNone;
    }

    

    //---------------------------------------------------------------------------------
    public void UpdateMe(Touch touch)
    {
        if (!isActive)
        {
            return;
        }
        if (touch.phase == TouchPhase.Began && VirtualTouchRect.Contains(touch.position))
        {
            status = Config.touchDown;
            lastFingerId = touch.fingerId;
            // The bar is placed from position.y as it stands before this touch's update below.
            MobilePadUpdate(position.y);
            
        }
        else if (lastFingerId == touch.fingerId)
        {
            if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {
                status = Config.touchMove;
                MobilePadUpdate(position.y);
            }

            else
                status = Config.touchUp;
        }
        
        else {
            return;
        }


        // Example with PositionY0 140 and SizeYTop 160: touch y 220 gives (220-140)/160 = 0.5, and
        // y 400 clamps to 1.
        if (touch.position.y >= PositionY0)
        {
            targetPosition.y = Mathf.Clamp01((touch.position.y - PositionY0 ) / SizeYTop);
        }
        else
        {
            // With PositionY0 140 and SizeYBot 40 the threshold is 120. In any status other than
            // Fly, the band gives 0 rather than -1.
            if (myAircraft.Status == AircraftPhysics.StatusEnum.Fly && (touch.position.y <= (PositionY0 - (SizeYBot * 0.5f))))
            {
                targetPosition.y = -1;
            }
            else 
            {
                targetPosition.y = 0;
            }
            
        }
        // position.y moves toward the target through Utils.SmoothFollow, with a rate of three
        // times the frame time.
        position.y = Utils.SmoothFollow(position.y, targetPosition.y, Time.deltaTime * 3);
    }

    public void setActive(bool b)
    {
        isActive = b;
        if (!b) ResetPad();
    }
    /// <summary>
    /// A non-negative value centres the bar at PositionY0 + posY*SizeYTop, e.g. 0.5 gives centre
    /// 220. A negative value centres it in the middle of the lower band, at 120 in the example.
    /// </summary>
    private void MobilePadUpdate(float posY)
    {
        if (posY >= 0)
        {
            MobilePadRect.y = PositionY0 + (posY * SizeYTop - mobilePadHeightDIV2);
            
        }
        else
        {
            MobilePadRect.y = PositionY0 - (SizeYBot / 2) - mobilePadHeightDIV2;
        }
        guiMobilePad.pixelInset = MobilePadRect;
    }

    /// <summary>
    /// true shows PadGround and false shows PadFly; only the texture changes, not the geometry.
    /// </summary>
    public void ThrottleCmdSwitch(bool ground)
    {
        if (ground)
            myGui.texture = (Texture)PadGround;
        else
            myGui.texture = (Texture)PadFly;
    }

    /// <summary>
    /// Sets the value directly without smoothing; targetPosition is untouched, so the next touch
    /// smooths from here.
    /// </summary>
    public void ThrottleCmdSet(float y)
    {
        position.y = y;
        MobilePadUpdate(y);
    }
}
