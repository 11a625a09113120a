/*
 * A virtual pad latches one finger that begins inside its GUITexture inset and reports that touch
 * as position. With Normalize set, position is the offset from the pad centre scaled to -1..1 per
 * axis; otherwise it is raw screen pixels. StartMe caches the zone, half sizes and centre, and
 * must run before UpdateMe is fed the touches. setActive(false) calls ResetPad, which releases the
 * finger and zeroes position. touchZone is the inset alone, with no transform offset added.
 */
using UnityEngine;

public class GuiPad : MonoBehaviour {
	
	
	//------------------------------------------
	//private--
	//------------------------------------------
	
	private GUITexture myGui;
	/// <summary>
	/// Precomputed in StartMe so UpdateMe only subtracts and divides.
	/// </summary>
	Vector2 guiCenter;
	float touchZoneHDiv2 ;
	float touchZoneWDiv2 ;
	public Vector2 position; // -1  et 1 sur les axes
    public Rect touchZone;
    private bool isActive = false;
	int lastFingerId = -1 ;
	
	//---externe
	public int status ;
	public bool Normalize = false ;
	
	//------------------------------------------
	
//---------------------------------------------------------------------------------

	public void StartMe () {
	    isActive = true;
		myGui = GetComponent(typeof(GUITexture)) as GUITexture;
		touchZone = myGui.pixelInset ;
		
		touchZoneWDiv2 = touchZone.width * 0.5f ;
		touchZoneHDiv2 = touchZone.height * 0.5f ;
		guiCenter = new Vector2( touchZone.x + touchZoneWDiv2 , touchZone.y + touchZoneHDiv2 ) ;
	}
	//---------------------------------------------------------------------------------
	public void ResetPad () {		
		lastFingerId = -1 ;
		status = Config.touchNone ;
		position = Vector2.zero;
	}
	
	
	//---------------------------------------------------------------------------------
	public void UpdateMe (Touch touch) { 
	    if (!isActive) {
	        return;   
	    } 
		if ( touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
			status = Config.touchDown ;
			lastFingerId = touch.fingerId;
		}
		else if ( lastFingerId == touch.fingerId ) {
			if ( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary ) 
				status = Config.touchMove ;
			else 	
				status = Config.touchUp ;
		}
		
		else {
		  
		    // Touches not owned by the latched finger stop here and leave position untouched.
		    return ; 
		}
		// Position is written for every owned touch, including the ending one, so the last value
		// stays until ResetPad. Example: inset x 0, width 200 gives centre 100 and half width 100;
		// touch x 150 gives 0.5, and x 250 gives 1.5, clamped to 1.
		if (Normalize)
		{
		    position.x = Mathf.Clamp((touch.position.x - guiCenter.x) / touchZoneWDiv2, -1,1) ;
		    position.y = Mathf.Clamp((touch.position.y - guiCenter.y) / touchZoneHDiv2, -1,1) ;
		} else {
		    // Without Normalize the raw screen pixels are passed through.
		    position.x = touch.position.x;
		    position.y = touch.position.y;
		    
		}
	}
	 public void setActive(bool b) {
        isActive = b;
        if (!b) ResetPad();
     }
}
