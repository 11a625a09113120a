/*
 * Shows the player's speed in km/h just below the pause button. The label position is derived from
 * ManageGUI.rectPause in Start, after ManageGUI's Awake has set it.
 */
using UnityEngine;

public class ToolBoard : MonoBehaviour {
	
    private ManageGUI myGui;

	private Rect rectLabelSpeed;
    private CarPhysics myAircraft;
    private bool initFont;
    private int tailleTexte;
    
	void  Awake (){
        initFont = false;
        myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		myAircraft = (CarPhysics)GameObject.Find("Player").GetComponent (typeof(CarPhysics));		
	}
	
	void  Start (){

        float x = 0;
        // Starts 10*WidthRatio above the pause button's bottom edge. With WidthRatio 1.5, the text
        // size is 30 and the label is 180 wide.
        float y = myGui.rectPause.y + myGui.rectPause.height - (10 * Config.WidthRatio);

        tailleTexte = Mathf.RoundToInt(20 * Config.WidthRatio);
        float l = (tailleTexte * 6);

        rectLabelSpeed = new Rect(x, y, l, tailleTexte);
	}
	
	void  OnGUI (){
		GUI.depth = 2;
		GUI.skin = Config.guiskin;

        if (!initFont)
        {
            initFont = true;
            // GUI.skin is Config.guiskin, so this style is shared: ToolSpeed also writes its font
            // size, and this left padding applies there too.
            GUI.skin.GetStyle("GameLabelSpeed").fontSize = tailleTexte;
            GUI.skin.GetStyle("GameLabelSpeed").padding.left = tailleTexte;
        }

        GUI.Label(rectLabelSpeed, myAircraft.Speed.ToString ("F0") + " km/h","GameLabelSpeed");		
	}

}
