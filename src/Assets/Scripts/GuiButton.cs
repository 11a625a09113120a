/*
 * Tracks one on-screen button owned by one finger at a time. StartMe must run first: it builds the
 * screen-pixel touch zone from the GUITexture inset and the object's viewport position. UpdateMe
 * is then fed touches. It latches the finger that begins inside the zone, moves status through
 * down, move and up, and records which half of the zone was first pressed.
 */
using UnityEngine;

public class GuiButton : MonoBehaviour {
	
	
	//------------------------------------------
	//private--
	//------------------------------------------
	
	private GUITexture myGui;
	/// <summary>
	/// The inset is offset by the transform position scaled to the screen. For example, inset x 10
	/// with position.x 0.5 on an 800 px wide screen gives x 410.
	/// </summary>
	public Rect touchZone;
	
	/// <summary>
	/// -1 means no finger owns the button; ResetButton restores it.
	/// </summary>
	int lastFingerId = -1 ;
	
	//---externe
	public int status ;
	public bool left;
	public bool up;
	private bool isActive = true;
	
	
	//------------------------------------------
	
//---------------------------------------------------------------------------------

	public void StartMe () {	
	    isActive = true;
		myGui = GetComponent(typeof(GUITexture)) as GUITexture;
		touchZone = myGui.pixelInset ;
		touchZone.x += transform.position.x * Screen.width;
		touchZone.y += transform.position.y * Screen.height;
	}
	
	
	public void ResetButton () {		
		lastFingerId = -1 ;
		status = Config.touchNone ;
	}
	
	
	//---------------------------------------------------------------------------------
	public void UpdateMe (Touch touch) { 
	    if (!isActive) {
	        return;   
	    } 
		if ( touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
			status = Config.touchDown ;
			lastFingerId = touch.fingerId;
			// left is true when the press lands in the half of the zone nearer its x edge, e.g.
			// zone x 400, width 100, touch x 430 gives 30 < 50.
			if ((touch.position.x - touchZone.x) < touchZone.width/2)
			{
			    left = true;
			} else {
			    left = false;
			}
			// Touch positions count from the screen's bottom, so up is true when the press is in
			// the half nearer touchZone.y, the lower half.
			if ((touch.position.y - touchZone.y) < touchZone.height/2)
			{
			    up = true;
			} else {
			    up = false;
			}		    
			
		}
		
		else if ( lastFingerId == touch.fingerId ) {			
			// Touches from any other finger reach the final return and leave status unchanged.
			if ( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary ) 
				status = Config.touchMove ;
			else 	
				status = Config.touchUp ;
		}
		
		else return ; 
	}
	 /// <summary>
	 /// Deactivating also releases the finger and clears status, so a held press is not left
	 /// reported.
	 /// </summary>
	 public void setActive(bool b) {
        isActive = b;
        if (!b) ResetButton();
     }
}
