/*
 * Shows the player's speed to one decimal, centred at the bottom of the screen, with a bottom
 * margin read from ManageGUI.padY_8.
 */
using UnityEngine;

public class ToolSpeed : MonoBehaviour {
	
    private ManageGUI myGui;
    private CarPhysics myAircraft; 

    private bool initFont;
    
	private Rect rectLabel;
   
    private int tailleTexte; 
	
	void  Awake (){
		myAircraft = (CarPhysics)GameObject.Find("Player").GetComponent (typeof(CarPhysics));		
        myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        initFont = false;
	}
	
	void  Start (){

        tailleTexte = Mathf.RoundToInt(20 * Config.WidthRatio);
        float l = (tailleTexte * 10);
        
        // The label is ten text-sizes wide, centred horizontally, and sits padY_8 above the bottom
        // edge. padY_8 is valid here because ManageGUI sets it in Awake.
        rectLabel = new Rect((Screen.width / 2f) - (l / 2), Screen.height - tailleTexte - myGui.padY_8, l, tailleTexte);
	}

    void OnGUI()
    {

        GUI.skin = Config.guiskin;

        if (!initFont)
        {
            // The shared style's size only needs setting once; later frames skip this.
            initFont = true;
            GUI.skin.GetStyle("GameLabelSpeed").fontSize = tailleTexte;
        }
        
        GUI.Label(rectLabel, myAircraft.Speed.ToString("F1"), "GameLabelSpeed");
    }
}
