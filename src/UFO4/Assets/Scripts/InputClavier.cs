/*
 * Feeds keyboard and mouse input into a PlayerMove each frame: the Horizontal and Vertical axes
 * drive Turn and Forward, a left-button drag that starts inside the CenterPad zone rotates the
 * view, and the Brake button brakes. StartMe must run before UpdateMe, as it looks up that pad.
 */
using UnityEngine;

public class InputClavier : MonoBehaviour {
	private float TOUCH_SCALE_FACTOR = 0.28125f;

	// Stuff for the touch control panel	
	private float previousX;
	private float previousY;
	private float demiTourOldY;
	private float demiTourOldX;
	
	private bool leftClick;

	private GuiPad padCenterPad;
	private GuiButton buttonCamera;


	public void StartMe () {
	
		padCenterPad = (GameObject.Find("CenterPad").GetComponent(typeof (GuiPad))) as GuiPad;

	}
	
	public void UpdateMe (PlayerMove playerMove) {
		
		var h = Input.GetAxis("Horizontal");
		var v = Input.GetAxis("Vertical");
		
		playerMove.Forward (v);
		playerMove.Turn (h);
		

		
		// A press outside the pad's zone never starts a drag; the previous coordinates are seeded
		// with the press point so the first dragged frame gives a zero delta instead of a jump.
		if (Input.GetMouseButtonDown(0) && padCenterPad.touchZone.Contains (Input.mousePosition)) {	
			
			demiTourOldX = Input.mousePosition.x;
			demiTourOldY = Input.mousePosition.y;
			
			previousX = demiTourOldX;
			previousY = demiTourOldY;
			
			leftClick = true;
			
			playerMove.ResetView (false);
			
		} else if (Input.GetMouseButtonUp(0)) {
			
			leftClick = false;

			playerMove.ResetView (true);			
		}
		
		if (leftClick) {
		
			var deltaX = Input.mousePosition.x - previousX;
			var deltaY = Input.mousePosition.y - previousY;
			
			if (previousY != 0) {
				playerMove.RotateView(-deltaY * TOUCH_SCALE_FACTOR, deltaX *TOUCH_SCALE_FACTOR); 
			}
			
			previousX = Input.mousePosition.x;
			previousY = Input.mousePosition.y;
		
		}
		
		// Brake with the Brake button
		if (Input.GetButtonDown("Brake")) {
			playerMove.Breaks();
		}
	}
}
