/*
 * Plain record for one entry parsed by IASPerso: an ID, two links, two image URLs and three text
 * lines. showString joins all eight fields with " - ".
 */
using UnityEngine;

public class IASOne {

    public string ID;
    public string LinkAndroid;
    public string LinkIos;
    public string ImagePub;
    public string ImageIcon;
    public string txt1;
    public string txt2;
    public string txt3;

    public string showString() {
        return ID + " - " + LinkAndroid + " - " + LinkIos + " - " + ImagePub + " - " + ImageIcon + " - " + txt1 + " - " + txt2 + " - " + txt3;

    }
	
}
