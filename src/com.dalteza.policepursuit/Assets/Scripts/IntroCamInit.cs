using UnityEngine;

/// <summary>
/// Per-waypoint settings read by IntroCam for the move leaving this waypoint.
/// </summary>
public class IntroCamInit : MonoBehaviour {

	//CAM POSITION INIT
	public float	Speed = 1.2f;//vitesse interpolation cam position
	
	public float 	Wait = 0.9f;//a attendre avant de passer a la step suivante (sec)
	public float	WriteSec = 3;//secondes antre chaque ecriture sur le texte intro

	public bool		shortAngle = true;//pour savoir dans quel sens on va tourner
	
	public string	Msg = "";
}
