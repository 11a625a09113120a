/*
 * Turns the frame's touches into PlayerMove commands: each touch is first handed to the controls,
 * then their status and position values are read back and cleared. Forward comes from the left
 * pad, while Config.PadMode picks the steering source: 1 the right pad, 2 the steering wheel,
 * otherwise the tilt from InputGyro. StartMe must run first, since it looks up every control by
 * object name.
 */
using UnityEngine;

public class InputTactil : MonoBehaviour {
	
	
	private float TOUCH_SCALE_FACTOR = 0.1875f;
	
	// pitch -> left / right
	// roll -> up / down
	// yaw -> no

	private GuiPadVertical padLeftPad; // left in the collimateur
	private GuiPadHorizontale padRightPad;// right in the collimateur
	private GuiSteerWheel padSteerPad;// right in the collimateur

	private GuiPad padCenterPad;

	
	private GuiButton buttonBreak;
	
	
	private float demiTourOldY;
	private float demiTourOldX;
	private float previousX;
	private float previousY;
	
		
	private GuiButton buttonAction;
	private bool showActionButton;
	
	//=== Gyroscope input ====
	
	private InputGyro inGyro;
		
	public void StartMe () {
		
		padCenterPad = (GameObject.Find("CenterPad").GetComponent(typeof (GuiPad))) as GuiPad;
		buttonBreak = (GameObject.Find("BreakButton").GetComponent(typeof (GuiButton))) as GuiButton;
		
		
		// left or right !
		
		// left pad
		padLeftPad = (GameObject.Find("LeftPad").GetComponent(typeof (GuiPadVertical))) as GuiPadVertical;
		
		padRightPad = (GameObject.Find("RightPad").GetComponent(typeof (GuiPadHorizontale))) as GuiPadHorizontale;
		padSteerPad = (GameObject.Find("SteerPad").GetComponent(typeof (GuiSteerWheel))) as GuiSteerWheel;
		// The action button is only looked up when the current mission's HasSB is set, so every
		// later use of buttonAction sits behind showActionButton.
		showActionButton = Config.currentMISSION.HasSB;
		if (showActionButton) {
			buttonAction = (GameObject.Find("ActionButton").GetComponent(typeof (GuiButton))) as GuiButton;
		}
		
		inGyro = this.gameObject.GetComponent(typeof (InputGyro)) as InputGyro;
		inGyro.StartMe();

	}

	public void UpdateMe (PlayerMove playerMove) {

		var touchCount = Input.touchCount;
		
		if (touchCount > 0 ) {
			
			// Touches are not routed here: each one is passed to every control in use, so several
			// fingers can drive different controls in the same frame.
			for (int i = 0 ; i < touchCount; i++) {
			
				var touch = Input.GetTouch(i);
				
				padLeftPad.UpdateMe(touch);
				if (Config.PadMode == 1) {
					padRightPad.UpdateMe(touch);
				}
				else if (Config.PadMode == 2) {
					padSteerPad.UpdateMe(touch);
				}
				padCenterPad.UpdateMe(touch);
				if (showActionButton) {
				  buttonAction.UpdateMe(touch);
				}
				buttonBreak.UpdateMe(touch);
				
			}
			
		}
		
		// on update pitch en premier avant de replacer le pad (suivant l'interval !)
		
		if (Config.PadMode == 0) {
			// The tilt is refreshed only when PadMode is 0.
			inGyro.UpdateMe();
		}
		
		if (padLeftPad.status != Config.touchNone) {
						
			if (padLeftPad.status == Config.touchUp) {
				padLeftPad.ResetPad();
			}
			
			playerMove.Forward (padLeftPad.position.y);
			
		}
				
				
		if (Config.PadMode == 1){
			
			if (padRightPad.status == Config.touchUp) {
				padRightPad.ResetPad();
			}
			
			playerMove.Turn (padRightPad.position.x);

		}	
		else if (Config.PadMode == 2) {

			if (padSteerPad.status != Config.touchNone) {
				
				// ResetPad zeroes the wheel's position before Turn reads it, so the release frame
				// turns by 0, and the status goes back to touchNone, which lets the wheel's own
				// Update spring its angle back toward zero.
				if (padSteerPad.status == Config.touchUp) {
					padSteerPad.ResetPad();
				}
				
				playerMove.Turn (padSteerPad.position);
				
			}
		
		}
		else {
			
			playerMove.Turn (inGyro.pitch);
		} 


		
		// A new touch seeds the previous coordinates from the pad position so the first move frame
		// gives only a small delta; each move frame then rotates the view by the change since the
		// last frame, scaled by TOUCH_SCALE_FACTOR, with Y negated.
		if ( padCenterPad.status == Config.touchDown) {
			
			demiTourOldX = padCenterPad.position.x;
			demiTourOldY = padCenterPad.position.y;
			
			previousX = demiTourOldX;
			previousY = demiTourOldY;
			
			playerMove.ResetView (false);
			
			
		} else if (padCenterPad.status == Config.touchUp) {

			playerMove.ResetView (true);			
			
			padCenterPad.ResetPad();
			
		} else if (padCenterPad.status == Config.touchMove) { // on a depasser le cap du debut de toucher!

			var deltaX = padCenterPad.position.x - previousX;
			var deltaY = padCenterPad.position.y - previousY;
			
			if (previousY != 0) {
				playerMove.RotateView(-deltaY * TOUCH_SCALE_FACTOR, deltaX *TOUCH_SCALE_FACTOR); 
			}
			
			previousX = padCenterPad.position.x;
			previousY = padCenterPad.position.y;
		
		}
				
		
		if ( buttonBreak.status != Config.touchNone) {
		
			// Breaks is called on each frame the button reports touchDown, and a touchUp status is
			// cleared with ResetButton once read.
			if (buttonBreak.status == Config.touchDown) {
				playerMove.Breaks();
			} else if ( buttonBreak.status == Config.touchUp) {
				buttonBreak.ResetButton();
			}
		}

		
		if ( showActionButton && buttonAction.status != Config.touchNone) {
			
			if (buttonAction.status == Config.touchDown) {
				playerMove.Action();
			} else if ( buttonAction.status == Config.touchUp) {
				buttonAction.ResetButton();
			}
		}
	}
}
