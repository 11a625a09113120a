using UnityEngine;

/// <summary>
/// Virtual joystick driven by touches. position moves toward targetPosition, and each axis of
/// targetPosition is in -1..1, measured from the centre of the GUITexture.
/// </summary>
public class GuiPadXY : MonoBehaviour {

	private GUITexture myGui; // standard 

	private Vector2 guiCenter; // centre de la GUITexture

	public Vector2 position; // position réelle du stick
	private Vector2 targetPosition; // position de finale, position avec le tremblement filtré
	
	public Rect touchZone; // zone de contact 

	public int status;
	// === 0 : inactif ===
	// === 1 : début de touché (premier point + filtre position) ===
	// === 2 : déplacement (avec filtre position) ===
	// === 5 : fin de l'écoute du point en cours ===

	private bool isActive;
	
	//==== MobilePad ====
	
	private GUITexture guiMobilePad;
	private GUITexture guiMobileTige;
	
	private float mobilePadWidth;
	private float mobilePadWidthDIV2;

	private float mobilePadYcenter;
	private float mobilePadXcenter;
	
	private Rect MobilePadRect;
	
	//======
	
	private float touchZoneHDiv2; // hauteur du GUI divisée par deux - store des divisions Pour moins de calcul
	private float touchZoneWDiv2; // largeur du GUI divisée par deux - store des divisions Pour moins de calcul

	private int lastFingerId = -1; // Utilise pour definir un finger scanner

	private Vector2 cercleMobilePad; // position du MobilePad 'cercle', utiliser pour rester positioner dans le TouchZone

	private float cercleMobilePadRayon;
	
	
	public void StartMe () {
				
		isActive = true;
		
		position = Vector2.zero;
		targetPosition = Vector2.zero;
		
		myGui = GetComponent(typeof (GUITexture)) as GUITexture; // get Rect of the GUITexture
		
		touchZone = myGui.pixelInset;
		
		touchZoneWDiv2 = touchZone.width * 0.5f;
		touchZoneHDiv2 = touchZone.height * 0.5f;

		guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2);
		
		guiMobilePad = (transform.FindChild ("MobilePad").GetComponent(typeof (GUITexture))) as GUITexture; // GUI du MobilePad
		
		cercleMobilePad = new Vector2 ();
		
		mobilePadWidth = myGui.pixelInset.width/3; // la largeur du MobilePad est une fraction de la TouchZone
		mobilePadWidthDIV2 = mobilePadWidth / 2;

		// The knob may travel at most half the zone height from the centre. For a 300x200 zone,
		// the knob is 100 wide and can move up to 100 from the centre.
		cercleMobilePadRayon = touchZoneHDiv2;
		
		// pixelInset is placed by its lower-left corner, so half the knob width is subtracted to
		// centre it.
		mobilePadYcenter	= guiCenter.y - mobilePadWidthDIV2; // on le centre de la touchZone
		mobilePadXcenter	= guiCenter.x - mobilePadWidthDIV2; // on le centre de la touchZone
		
		MobilePadRect = new Rect (mobilePadXcenter,mobilePadYcenter,mobilePadWidth,mobilePadWidth);
		
		guiMobilePad.pixelInset = MobilePadRect;

	}
	
	public void ResetPad () {
		
		 lastFingerId = -1;
		
			status = Config.touchNone;
			
			position = Vector2.zero;
			targetPosition = Vector2.zero;

	}
	
	public void UpdateMe ( Touch touch) {
		
		if (!isActive) {
			return;
		}
		
		// check un debut de touch aka hors contact avant
		if (touch.phase == TouchPhase.Began && touchZone.Contains (touch.position)) { // debut du touche et contenu dans la touchZone
			
			// A new touch that begins inside the zone takes over, even if another finger was
			// already tracked.
			status = Config.touchDown;
			
			lastFingerId = touch.fingerId; // notre finger a l'ecran et scanner
			
			MobilePadUpdate (touch.position.y,touch.position.x);
		
		}
		else {

			// After ResetPad, lastFingerId is -1, so no finger matches until a new touch begins
			// inside the zone.
			if ( lastFingerId == touch.fingerId) { // c'est bien notre doigt!

				// on peut observer plusieurs etats du doigt
				
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) { // deplacement ou statique mais toujours dans the game
				
					status = Config.touchMove;
					
					MobilePadUpdate (touch.position.y,touch.position.x);
				
				}	
				else  {

					//  on reset notre Mobile Pad
					status = Config.touchUp;
					
					// On release or cancel the knob snaps back to the centre, but targetPosition
					// is still taken from this last touch.
					MobilePadRect.y = mobilePadYcenter;
					MobilePadRect.x = mobilePadXcenter;

					guiMobilePad.pixelInset = MobilePadRect;
					
				}
		
			} else {
			
				// a aucun moment notre doigt passe par ici car il ne touche pas la zone
				
				return;
			}
		
		}
		
		// le touchPosition influe sur le target position
		
		targetPosition.x = Mathf.Clamp ((touch.position.x - guiCenter.x) / touchZoneWDiv2 , -1.0f,1.0f);
      	// The offset is divided by the half size. For a zone 200 wide at x=0, a touch at x=150
      	// gives 0.5. Touches outside the zone clamp to ±1.
      	targetPosition.y = Mathf.Clamp ((touch.position.y - guiCenter.y) / touchZoneHDiv2 , -1.0f,1.0f);
		
		//on interpole  de position en targetPosition
		
		position.x = Utils.SmoothFollow (position.x,targetPosition.x,Time.deltaTime*4);// -> X
		position.y = Utils.SmoothFollow (position.y,targetPosition.y,Time.deltaTime*4);// -> Y

	}
	
	public void setActive (bool  b) {
		
		
		isActive = b;
		
		if (!b) {
			
			// on reset tout
			
			ResetPad();
		}
		
	}
	
	private void MobilePadUpdate  (float posY,float posX) {
		
		cercleMobilePad.x = posX - guiCenter.x; // position relative par rapport au centre de notre zone
		cercleMobilePad.y = posY - guiCenter.y;
				
		// Squared lengths are compared, which avoids a square root.
		if (cercleMobilePad.sqrMagnitude > (cercleMobilePadRayon*cercleMobilePadRayon)) { // on interdit de franchir la barriere du Rayon
				
				// mobilePadXcenter already subtracts half the knob width, so the clamped knob
				// stays centred on the point on the circle.
				cercleMobilePad = (cercleMobilePad.normalized * cercleMobilePadRayon); // normalized nous permet d'obtenir les x,y sur un magnitude de 1
				
				MobilePadRect.x  = mobilePadXcenter + cercleMobilePad.x; // ajout du centre pour avoir les bonnes cordonnees
				MobilePadRect.y  = mobilePadYcenter + cercleMobilePad.y;
				
			}
			else {
				
				MobilePadRect.y = posY - mobilePadWidthDIV2; // on centre notre mobilePad sur la zone cliquee
				MobilePadRect.x = posX - mobilePadWidthDIV2;
				
			}
			
			guiMobilePad.pixelInset = MobilePadRect; // on applique le MobilePad a sa nouvelle position
	}
	
}
