/*
 * Draws a credits screen with IMGUI. Start scales the title and body font sizes by
 * Config.WidthRatio once. OnGUI stacks labels above and below the vertical middle of the screen.
 */
using UnityEngine;

public class CreditText : MonoBehaviour {
	private int sizeTitre;
	private int sizeText;
	
	// Use this for initialization
	void Start () {
	// At WidthRatio 1 the title size is 30 and the body size 20; at 1.5 they become 45 and 30.
	sizeTitre = Mathf.RoundToInt(30 * Config.WidthRatio);
	sizeText = Mathf.RoundToInt(20 * Config.WidthRatio);
	}
	
	public void OnGUI() {
	GUI.skin = Config.guiskin;
	GUI.skin.GetStyle("CreditTitre").fontSize = sizeTitre;
	GUI.skin.GetStyle("CreditText").fontSize = sizeText;
	// Row spacing is 0.9 of the title size, and labels sit at multiples of it from
	// Screen.height/2. With a title size of 30, the first label is 6*27 = 162 px above the middle.
	float newSizeText = sizeTitre*0.9f;
    	
	// The rectangle spans the full screen width and is one title size tall; only its y changes
	// between labels.
	Rect myRect = new Rect(0,0,Screen.width,sizeTitre);
    myRect.y = Screen.height/2f - newSizeText*6;
	GUI.Label(myRect,"Police Car Driving Training","CreditTitre");
	myRect.y = Screen.height/2f - newSizeText*5;
    GUI.Label(myRect,"Northwind Games © 2016","CreditText");
    myRect.y = Screen.height/2f - newSizeText*4;
    GUI.Label(myRect,"contact@northwind.example","CreditText");
    
    myRect.y = Screen.height/2f - newSizeText*2;
    GUI.Label(myRect,"Music","CreditTitre");
    myRect.y = Screen.height/2f - newSizeText*1;
    GUI.Label(myRect,"Sam Rivers","CreditText");
    
    myRect.y = Screen.height/2f;
	myRect.y = Screen.height/2f + newSizeText*1;
    GUI.Label(myRect,"Copyright","CreditTitre");
    myRect.y = Screen.height/2f + newSizeText*2;
    GUI.Label(myRect,"Parking sign : Greenleaf Models","CreditText");
    
    myRect.y = Screen.height/2f + newSizeText*4.6f;
    GUI.Label(myRect,"Thank you for playing","CreditTitre");
    }
}
