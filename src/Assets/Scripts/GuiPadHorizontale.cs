/*
 * A horizontal slider pad latches one finger that begins inside its GUITexture inset and maps that
 * touch's x and y to -1..1 around the inset centre. A child "MobilePad" texture acts as the knob
 * and follows the finger along x, clamped inside the inset. StartMe must run before UpdateMe
 * because it finds the child and caches all geometry. On release the knob snaps back to centre.
 * Once ResetPad or setActive(false) has set status to touchNone, Update eases position.x back to
 * zero.
 */
using UnityEngine;


public class GuiPadHorizontale : MonoBehaviour
{


    //------------------------------------------
    //private--
    //------------------------------------------

    private GUITexture myGui;
    Vector2 guiCenter;
    public Vector2 position; // -1  et 1 sur les axes
    /// <summary>
    /// Always copied straight into position in UpdateMe; no smoothing happens between them.
    /// </summary>
    private Vector2 targetPosition; // -1  et 1 sur les axes
    public Rect touchZone;
    private bool isActive = false;
    float touchZoneHDiv2;
    float touchZoneWDiv2;
    int lastFingerId = -1;
    GUITexture guiMobilePad;
    float mobilePadWidth;
    float mobilePadWidthDIV2;
    float mobilePadXcenter;
    float mobilePadXleft;
    float mobilePadXright;
    /// <summary>
    /// Knob rect whose y, width and height are fixed in StartMe; only x changes afterwards.
    /// </summary>
    Rect MobilePadRect;


    //---externe
    public int status;
    //------------------------------------------

    //---------------------------------------------------------------------------------
    public void StartMe()
    {
        isActive = true;
        position = Vector2.zero;
        targetPosition = Vector2.zero;
        myGui = GetComponent(typeof(GUITexture)) as GUITexture;
        touchZone = myGui.pixelInset;

        touchZoneWDiv2 = touchZone.width * 0.5f;
        touchZoneHDiv2 = touchZone.height * 0.5f;
        guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2);

        // Requires a child named MobilePad carrying a GUITexture.
        guiMobilePad = (GUITexture)transform.FindChild("MobilePad").GetComponent(typeof(GUITexture));

        // The knob is a square sized from the pad's height, e.g. height 100 gives an 80 px side
        // and a half of 40.
        mobilePadWidth = (myGui.pixelInset.height) * 0.8f;
        mobilePadWidthDIV2 = mobilePadWidth / 2;
        // mobilePadXcenter centres the knob on the pad. The right limit keeps the knob's right
        // edge inside the pad, and the left limit is the pad's left edge.
        mobilePadXcenter = guiCenter.x - mobilePadWidthDIV2;
        mobilePadXright = (myGui.pixelInset.x + myGui.pixelInset.width) - (mobilePadWidth);
        mobilePadXleft = (myGui.pixelInset.x );

        // The knob is also centred vertically and never moves on y.
        MobilePadRect = new Rect(mobilePadXcenter, guiCenter.y - mobilePadWidthDIV2, mobilePadWidth, mobilePadWidth);
        guiMobilePad.pixelInset = MobilePadRect;
    }
    //---------------------------------------------------------------------------------
    public void ResetPad()
    {
        // targetPosition is cleared, but position is not; Update eases position.x back afterwards.
        lastFingerId = -1;
        status = Config.touchNone;
        targetPosition = Vector2.zero;
    }

    void Update()
    {
        // Easing runs only in touchNone. After a plain release, status stays touchUp and
        // position.x is held until ResetPad.
        if (status == Config.touchNone && (!Mathf.Approximately(0,position.x)))
        {
            // The return speed is 5 units per second; at 60 fps each step is about 0.083, so
            // returning from 1 takes about 0.2 s. Only x is eased; y keeps its last value.
            float deltaSpeed = 5 * Time.deltaTime;
            // If one step would pass zero, snap to exactly 0 instead of overshooting.
            if (Mathf.Abs(deltaSpeed) > Mathf.Abs(position.x))
            {
                position.x = 0;
            }
            else
            {
                if (position.x > 0)
                    position.x -= deltaSpeed;
                else
                    position.x += deltaSpeed;
            }
        }
    }

    //---------------------------------------------------------------------------------
    public void UpdateMe(Touch touch)
    {
        if (!isActive)
        {
            return;
        }
        if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position))
        {
            status = Config.touchDown;
            lastFingerId = touch.fingerId;
            MobilePadUpdate(touch.position.x);
        }
        else if (lastFingerId == touch.fingerId)
        {
            if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {
                status = Config.touchMove;
                MobilePadUpdate(touch.position.x);
            }

            else
            {
                // On release the knob returns to centre, but position below is still computed from
                // the release touch.
                status = Config.touchUp;
                MobilePadRect.x = mobilePadXcenter;
                guiMobilePad.pixelInset = MobilePadRect;
            }
        }

        else
        {
            return;
        }
        // Example: centre x 150, half width 150, touch x 225 gives (225-150)/150 = 0.5.
        targetPosition.x = Mathf.Clamp((touch.position.x - guiCenter.x) / touchZoneWDiv2, -1, 1);
        targetPosition.y = Mathf.Clamp((touch.position.y - guiCenter.y) / touchZoneHDiv2, -1, 1);
        position.x = targetPosition.x ;
        position.y = targetPosition.y;
    }

    public void setActive(bool b)
    {
        isActive = b;
        if (!b) ResetPad();
    }
    private void MobilePadUpdate(float posX)
    {
        // Centres the knob on the finger, then clamps it. Example: pad x 0, width 300, height 100
        // gives knob 80 and right limit 220; touch x 290 gives 250, which clamps to 220.
        MobilePadRect.x = posX -mobilePadWidthDIV2;
        if (MobilePadRect.x > mobilePadXright) { MobilePadRect.x = mobilePadXright; }
        else if (MobilePadRect.x < mobilePadXleft) { MobilePadRect.x = mobilePadXleft; }
        guiMobilePad.pixelInset = MobilePadRect;
    }
}
