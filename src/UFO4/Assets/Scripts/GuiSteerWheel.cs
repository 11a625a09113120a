using UnityEngine;

/// <summary>
/// Steering wheel drawn in OnGUI and rotated by wheelAngle. position = wheelAngle / maximumAngle,
/// which lies in -1..1.
/// </summary>
public class GuiSteerWheel : MonoBehaviour {
		
	// === VOLANT ===

	private Texture wheelTexture;
	
	public float maximumAngle = 250f;
	
	public float wheelFreeSpeed = 800f;
	
	private float wheelAngle;
	
	private Rect wheelPosition;

	private float wheelTempAngle;

	private GUITexture myGui; // standard 
	
	private Vector2 guiCenter; // centre de la GUITexture
	
	private Vector2 wheelCenter;
	
	public float position; //0 a 1
	
	public Rect touchZone; // zone de contact 
	
	public int status;
	// === 0 : inactif ===
	// === 1 : début de touché (premier point + filtre position) ===
	// === 2 : déplacement (avec filtre position) ===
	// === 5 : fin de l'écoute du point en cours ===

	public bool Normalize;
	
	private bool isActive;
	
		
	private float touchZoneHDiv2; // hauteur du GUI divisée par deux - store des divisions Pour moins de calcul
	private float touchZoneWDiv2; // largeur du GUI divisée par deux - store des divisions Pour moins de calcul

	private int lastFingerId = -1; // Utilise pour definir un finger scanner

	private Color colorAlpha;



	void Awake ()
	{
		// add default slowly transparency
		colorAlpha = new Color(1f, 1f, 1f, 0.8627451f);
	}

	public void StartMe () {
	
		isActive = true;
	
		myGui = GetComponent(typeof (GUITexture)) as GUITexture; // get Rect of the GUITexture
		
		touchZone = myGui.pixelInset;
		
		touchZoneWDiv2 = touchZone.width * 0.5f;
		touchZoneHDiv2 = touchZone.height * 0.5f;

		guiCenter = new Vector2(touchZone.x + touchZoneWDiv2, touchZone.y + touchZoneHDiv2);
		
		// Touch and pixelInset y grow upward, while OnGUI y grows downward, so y is flipped. With
		// Screen.height 800 and a zone at y 100 and 200 high, the centre y is 600 and the rect y
		// is 500.
		wheelCenter = new Vector2(touchZone.x + touchZoneWDiv2, Screen.height - touchZone.y - touchZoneHDiv2);
		
		wheelPosition = touchZone;
		wheelPosition.y = Screen.height - touchZone.y - touchZone.height;
		
		wheelAngle = 0f; // angle du volant en degres
		
		wheelTexture = myGui.texture;

		// The GUITexture is hidden, and its texture is drawn only in OnGUI with rotation.
		myGui.enabled = false;

	}
	
	public void ResetPad () {
		
		lastFingerId = -1;
		
		status = Config.touchNone;
			
		position = 0;

	}	
		
	public void setActive (bool  b) {
		
		
		isActive = b;
		
		if (!b) {
			
			// on reset tout
			
			ResetPad();
		}
		
	}
	
	public void UpdateMe ( Touch touch) {
		
		if (!isActive) {
			return;
		}
		
		
		// check un debut de touch aka hors contact avant
		if (touch.phase == TouchPhase.Began && touchZone.Contains (touch.position)) { // debut du touche et contenu dans la touchZone
			
			status = Config.touchDown;
			
			lastFingerId = touch.fingerId; // notre finger a l'ecran et scanner
			
			// Vector2.Angle is unsigned (0..180), so isMoving picks the sign from which side of
			// the centre the finger is on.
			wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - guiCenter);
			
		}
		else {

			if ( lastFingerId == touch.fingerId) { // c'est bien notre doigt!

				// on peut observer plusieurs etats du doigt
				
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) { // deplacement ou statique mais toujours dans the game

				
					status = Config.touchMove;
					
				    	// on dois changer l'angle du volant
						isMoving (touch.position);
					
				}	
				else  {
				
					status = Config.touchUp;
					
				}
		
			} else {
			
				// a aucun moment notre doigt passe par ici car il ne touche pas la zone
				
				return;
			}
		
		}
		
		// le wheelAngle determine alors la valeur reel du Volant
		
		position = wheelAngle / maximumAngle;

	}	
	
	void Update () {
		
		// The wheel springs back only once status is touchNone, which means after ResetPad. At 800
		// degrees per second, a full 250 returns in about 0.31 s. A step larger than the remaining
		// angle snaps it to 0.
		if ( status == Config.touchNone && !Mathf.Approximately(0, wheelAngle)) {
		
			var delta = wheelFreeSpeed * Time.deltaTime;
			
			if (Mathf.Abs(delta) > Mathf.Abs(wheelAngle)) {
				wheelAngle = 0;
			}
			else {
				
				if (wheelAngle>0) {
					wheelAngle -= delta;
				}
				else
				{
					wheelAngle += delta;
				}
				
			}
		}
		
	}
	
	private void isMoving (Vector2 touchPosition ){
		
	    // on verifie les tours effectuees
		
		var ToucheAngle = Vector2.Angle(Vector2.up, touchPosition - guiCenter);
		
	    // Touches within 10% of the zone width from the centre are ignored, because there the
	    // angle jumps sharply.
	    if (Vector2.Distance(touchPosition, guiCenter) > touchZone.width * 0.1f) {
			
			if (touchPosition.x > guiCenter.x) {
				
			    // On the right side, moving from 30 to 45 degrees adds 15. On the left side the
			    // same change subtracts 15.
			    wheelAngle += ToucheAngle - wheelTempAngle;
				
			} else {
				
				
				wheelAngle -=  (ToucheAngle - wheelTempAngle);
				
			}
			
	    }
		
		 if (wheelAngle > maximumAngle) {
			 
			wheelAngle = maximumAngle;
			
		
	    } else if (wheelAngle < -maximumAngle) {
			
			wheelAngle = -maximumAngle;
			
		}
		
	    // This is stored even inside the dead zone, so leaving the dead zone does not cause a
	    // jump.
	    wheelTempAngle = ToucheAngle;
		
	}

	void OnGUI()
	{
		// GUI.matrix is restored so the rotation does not affect later OnGUI drawing.
		var defaultMatrix = GUI.matrix;
				
		GUIUtility.RotateAroundPivot(wheelAngle, wheelCenter);
		
		GUI.color = colorAlpha;
		
		GUI.DrawTexture(wheelPosition, wheelTexture);
		
		GUI.matrix = defaultMatrix;
	}
	
	
}
