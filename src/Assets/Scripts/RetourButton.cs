/*
 * Draws a back button in the bottom-right corner while showButton is true. A click hides it and
 * calls retourBT on the Menu found on the object named "Camera".
 */
using UnityEngine;

public class RetourButton : MonoBehaviour {
	private float padX_10;
	public bool showButton;
	private Menu myMenu;

	// Use this for initialization
	void Start () {
	showButton=false;
	padX_10=10*Config.WidthRatio;
	// Looked up once by name, so Start must have run before the first click.
	myMenu=(Menu)GameObject.Find("Camera").GetComponent(typeof(Menu));
	}
	
	void OnGUI() {
	if(!showButton) return;
	GUI.skin = Config.guiskin;
    GUI.depth=1;
		
	float wBT=81.25f*Config.WidthRatio;
	float hBT=58.75f*Config.HeightRealRatio;
	// The right edge is inset by 10*WidthRatio and the bottom sits flush with the screen edge.
	Rect posBT=new Rect(Screen.width-padX_10-wBT,Screen.height-0*Config.HeightRealRatio-hBT,wBT,hBT);
	if(GUI.Button(posBT,"","RetourBT")) {
	showButton=false;
	myMenu.retourBT();
	}
	}
	

}
