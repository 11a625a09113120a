/*
 * Draws the in-game HUD through OnGUI: a right-aligned message line at the top and, below it, a
 * score panel built from Config.currentMISSION.Type and the Config scores. The top line shows, by
 * priority, a pause banner, a timed intro, a mission message, or the regular message with an
 * optional radar arrow. The regular view appears only while Config.showGUI is true. Callers such
 * as ecrireTopLeft, ecrireIntro, ecrireMission and ecrirePause set the text and clear an init
 * flag. On the next OnGUI, the shared "GameLabelTopLeft" style is reconfigured and the label rect
 * is sized to the text. Update counts the intro time down, and all sizes scale with
 * Config.WidthRatio and HeightRatio.
 */
using UnityEngine;

public class Write : MonoBehaviour {
	
	/// <summary>
	/// Appended on a new line to the mission message whenever hasFailedExplication is true.
	/// </summary>
	public string failedExplication = string.Empty;
	
	int sizeTitre;
	string msgTopLeft;
	string msgIntro;
	string msgMission;
	Color colorTopLeft;
	bool isPause;
	Rect labelRectTopLeft, labelRectIntro, labelRectMission, labelRectPause;
	/// <summary>
	/// Recomputed on every frame the score panel is drawn, so values written to it from outside do
	/// not last.
	/// </summary>
	public Rect labelRectLeft;
	Rect radarRectTopLeft;
	public bool hasFailedExplication;
	
	bool labelTopLeft;
	/// <summary>
	/// A false flag means the next OnGUI must reapply font size, padding and colour to the style
	/// and recompute the rect before drawing.
	/// </summary>
	bool initLabelTopLeft, initLabelLeft, initPause;
	bool labelIntro;
	bool initLabelIntro;
	bool labelMission;
	bool initLabelMission;
	
	Color colorMission;
	Color colorRouge, colorVert;
	
	Texture RadarTexture;
	bool hasRadar;
	Vector2 radarCenter;
	Transform radarTarget;
	Transform radarFrom;
	Param2Point myParam2Point;
	
	/// <summary>
	/// Seconds the intro message has left; the intro is drawn only while this is above zero.
	/// </summary>
	float deltaIntro;
	bool isFin;
	bool labelLimit;
	
	void Awake(){
		
		colorRouge = new Color(0.88f, 0,0);
		colorVert = new Color(0, 0.88f, 0);
		hasFailedExplication = false;
		
		RadarTexture = (Texture2D)Resources.Load("img/fleche");
		
		labelRectTopLeft = new Rect(0,0,0,0);
		labelRectIntro = new Rect(0,0,0,0);
		labelRectMission = new Rect(0,0,0,0); 
		labelRectPause = new Rect (0,0,0,0);
		labelRectLeft = new Rect (0,0,0,0);
		// The radar square is 54 px scaled by width; for example, a ratio of 1.5 gives 81 px with
		// its pivot at 40.5, 40.5.
		float w = 54 * Config.WidthRatio;
		radarRectTopLeft  = new Rect (0, 2*Config.WidthRatio,w,w);
		radarCenter = new Vector2(w/2,w/2);
		
		// The beacon is optional; with no beacon, radarTarget stays null and the arrow is skipped
		// even when radar is requested.
		if (GameObject.Find("Beacon")){
			radarTarget = GameObject.Find("Beacon").transform;
		}
		radarFrom = GameObject.Find("Player").transform;
		myParam2Point = new Param2Point();
		
		isFin = false;
		colorTopLeft = Color.white;
		
		isPause = false;
	}
	
	/// <summary>
	/// Switches the FollowMe panel from live distances to the final maximum distance.
	/// </summary>
	public void changeTextFin(){
		isFin = true;
	}
	
	/// <summary>
	/// Pause drawing overwrites the shared style, so the mission and top-left labels are flagged to
	/// reapply their own settings.
	/// </summary>
	public void clearPause(){
		isPause = false;
		initLabelMission = false;
		initLabelTopLeft = false;
	}
	
	public void ecrirePause(){
		isPause = true;
		initPause = false;
	}
	
	/// <summary>
	/// Colour codes: 0 is white, 1 is red and 2 is green; any other value keeps the previous
	/// colour. radar decides whether the beacon arrow is drawn beside the text.
	/// </summary>
	public void ecrireTopLeft(string msg, int color = 0, bool radar = false){
		hasRadar = radar;
		msgTopLeft = msg;
		if (color == 0) colorTopLeft = Color.white;
		else if (color == 1) colorTopLeft = colorRouge;
		else if (color == 2) colorTopLeft = colorVert;
		
		
		labelTopLeft = true;
		initLabelTopLeft = false;
	}
	
	/// <summary>
	/// Hides only the top-left and intro messages; pause and mission messages are unaffected.
	/// </summary>
	public void Clear(){
		labelTopLeft = false;
		labelIntro = false;
		deltaIntro = 0;
	}
	
	/// <summary>
	/// Counts the intro down each frame and clamps it at zero, which ends the intro branch in
	/// OnGUI.
	/// </summary>
	void Update () {
		if (deltaIntro > 0){
			deltaIntro -= Time.deltaTime;
			if (deltaIntro <=0){
				deltaIntro = 0;
			}
		}
	}
	void OnGUI() {
		GUI.skin = Config.guiskin;
		GUI.depth = 1;
		// Only one top-line branch draws per call, and the score panel appears only in the last
		// branch.
		if (isPause){
			string msg = "Pause : Mission " + Config.nbMISSION.ToString();
			if (!initPause){
				initPause = true;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white;
				Vector2 s = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msg));
				// The label is right-aligned: for text 200 px wide at ratio 1, wl = 210 and x =
				// Screen.width - 210.
				float wl = s.x + Mathf.RoundToInt( 10 * Config.WidthRatio);
				float hl = s.y + 4 * Config.WidthRatio;
				labelRectPause.x = Screen.width - wl;
				labelRectPause.y = 12*Config.HeightRatio;
				labelRectPause.width = wl;
				labelRectPause.height = hl;
			}
			GUI.Label(labelRectPause, msg, "GameLabelTopLeft");
			
		}
		else if (labelIntro && deltaIntro>0){
			if (!initLabelIntro){
				initLabelIntro = true;
				
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white;
				Vector2 s = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgIntro));
				float wl = s.x + Mathf.RoundToInt( 10 * Config.WidthRatio);
				float hl = s.y + 4 * Config.WidthRatio;
				labelRectIntro.x = Screen.width - wl;
				labelRectIntro.y = 12*Config.HeightRatio;
				labelRectIntro.width = wl;
				labelRectIntro.height = hl;
			}
			GUI.Label(labelRectIntro, msgIntro, "GameLabelTopLeft");
		}
		else if (labelMission){
			if (!initLabelMission){
				initLabelMission = true;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(30 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorMission;
				Vector2 s = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgMission));
				float wl = s.x + Mathf.RoundToInt( 10 * Config.WidthRatio);
				float hl = s.y + 4 * Config.WidthRatio;
				labelRectMission.x = Screen.width - wl;
				labelRectMission.y = 12*Config.HeightRatio;
				labelRectMission.width = wl;
				labelRectMission.height = hl;
			}
			GUI.Label(labelRectMission, msgMission, "GameLabelTopLeft");
		}	
		else{
			// Config.showGUI hides the range warning, the top-left message and the score panel
			// together.
			if (Config.showGUI){
				if (labelLimit){
					GUI.skin.GetStyle("GameLabelLimit").fontSize = Mathf.RoundToInt(32 * Config.WidthRatio);
					GUI.Label(new Rect(0, Screen.height*0.15f, Screen.width, 50*Config.WidthRatio), "!! Signal out of range !!", "GameLabelLimit");
				}
				if (labelTopLeft){
					if (!initLabelTopLeft){
						initLabelTopLeft = true;
						GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(19 * Config.WidthRatio);
						GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
						GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorTopLeft;
						Vector2 s = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgTopLeft));
						float wl = s.x + Mathf.RoundToInt( 10 * Config.WidthRatio);
						float hl = s.y + 4 * Config.WidthRatio;
						labelRectTopLeft.x = Screen.width - wl;
						labelRectTopLeft.y = 12*Config.HeightRatio;
						labelRectTopLeft.width = wl;
						labelRectTopLeft.height = hl;
						if (hasRadar){
							// The arrow sits left of the text and overlaps it by a tenth of its
							// width, for example 5.4 px at 54 px.
							radarRectTopLeft.x = labelRectTopLeft.x - radarRectTopLeft.width*0.9f;
						}
					}
					
					GUI.Label(labelRectTopLeft,msgTopLeft,"GameLabelTopLeft");
					if (hasRadar){
						if (radarTarget != null){
							// RotateAroundPivot changes GUI.matrix, so it is saved here and
							// restored after the arrow so later labels are drawn unrotated.
							Matrix4x4 savedMatrix = GUI.matrix;
							// The angleXZ that Param2Point computes from the player position,
							// beacon position and player yaw is used in degrees to turn the arrow
							// around its centre.
							myParam2Point.calculParam(radarFrom.position, radarTarget.position, radarFrom.eulerAngles.y);
								
							
							GUIUtility.RotateAroundPivot(myParam2Point.angleXZ, new Vector2(radarRectTopLeft.x+radarCenter.x,radarRectTopLeft.y+radarCenter.y));
							GUI.DrawTexture(radarRectTopLeft, RadarTexture);
							GUI.matrix = savedMatrix;
						}
					}
				}
				
				// The two left styles are configured once; nothing in this class resets
				// initLabelLeft.
				if (!initLabelLeft){
					initLabelLeft = true;
					
					GUI.skin.GetStyle("GameLabelLeft").fontSize = Mathf.RoundToInt(15 * Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelLeft").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelLeft").normal.textColor = Color.white;
					
					GUI.skin.GetStyle("GameLabelLeft2").fontSize = Mathf.RoundToInt(13 * Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelLeft2").padding.right = Mathf.RoundToInt(10 * Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelLeft2").normal.textColor = Color.white;
				}
				
				string myText = string.Empty;
				string myText2 = string.Empty;
				Color colorLeft1 = Color.white;
				Color colorLeft2 = Color.white;
				// Each mission type fills one or two lines; if myText stays empty, as for
				// typeEngineBreak and typePub, no panel is drawn.
				switch(Config.currentMISSION.Type){
				case Config.typeCheckpoint:
					myText = "Time : " + Config.winScore + " sec";
					// opt1 selects the tracked surface (0 cone, 1 grass, 2 border); any nonzero
					// score counts as touched and is shown in red.
					if (Config.currentMISSION.opt1==0){
						if (Config.currentScore!=0){
							colorLeft2 = colorRouge;
							myText2 = "Cone Touched : YES";
						}
						else myText2 = "Cone Touched : NO";
						
					}
					else if (Config.currentMISSION.opt1==1){
						if (Config.currentScore!=0){
							colorLeft2 = colorRouge;
							myText2 = "Grass Touched : YES";
						}
						else myText2 = "Grass Touched : NO";
						
					}
					else if (Config.currentMISSION.opt1==2){
						if (Config.currentScore!=0){
							colorLeft2 = colorRouge;
							myText2 = "Border Touched : YES";
						}
						else myText2 = "Border Touched : NO";
						
					}
					break;
				case Config.typeSurvive:
					myText = "Life : " + Mathf.RoundToInt(Config.currentScore).ToString() + " %";
					break;
				case Config.typeDodge:
					myText = "Collision Cars : " + Config.currentScore.ToString() + string.Empty;
					break;
				case Config.typeParcours:
					myText = "Stars : " + Config.currentScore + " / 2";
					if (Config.currentMISSION.opt1 == 1){
						myText2 = "Airplane Accident : " + Config.currentScore2 + " m";
					}
					break;
				case Config.typeNoEscape:
					// Remaining count is opt2 minus the score; for example, opt2 = 5 with 2 caught
					// shows "3 / 5".
					myText = "Gangster left: " + (Config.currentMISSION.opt2-Config.currentScore).ToString() + " / " + Config.currentMISSION.opt2.ToString();
					break;
				case Config.typeRace:
					// The score counts completed laps, so 1 is added to show the current lap;
					// currentScore2 is floored to an integer rank.
					myText = "Lap : " + (Config.currentScore+1) +" / " + Config.currentMISSION.opt1;
					myText2 = "Position : " + Utils.NbToPos(Mathf.FloorToInt(Config.currentScore2));
					break;
				case Config.typeTransport:
					if (Config.currentMISSION.opt1==1){
					myText = "Stars : " + Config.currentScore2 + " / 2";
					}
					else{
						myText = "Tennis Balls : " + (3-Config.currentScore) + " / 3";
					}
					break;
				case Config.typeBirds:
					if (Config.currentScore2>0){
						myText2 = "Distance : " + Config.currentScore2.ToString("F1") + " m";
					}
					myText = "Birds : " + Config.currentScore + " / 5";
					break;
				case Config.typeDemolition:	
					myText = "Timeleft : " + Config.winScore + " sec";
					myText2 = "Objects destroyed  : " + Config.currentScore;
					break;
				case Config.typeRescue:	
					myText = "Timeleft : " + Config.winScore + " sec";
					myText2 = "Car Accident : " + Config.currentScore + " m";
					break;
				case Config.typeDemolitionCount:
					myText = "Objects destroyed : " + Config.currentScore + " / 6";
					break;
				case Config.typePedestrian:	
					myText = "Timeleft : " + Config.winScore + " sec";
					myText2 = "Pedestrians hit : " + Config.currentScore;
					break;
				case Config.typeFollowMe:
					// A currentScore of -1 shows dashes. Otherwise winScore must parse as a
					// number, and the distance turns red at opt2 or above, orange at opt1 or
					// above, or red below 3.2 when opt3 is 2.
					if (!isFin && Config.currentScore!=-1){
						float winScore2 = float.Parse(Config.winScore);
						float fin = Config.currentMISSION.opt3;
						
						if (winScore2 >= Config.currentMISSION.opt2){
							colorLeft1 = new Color(0.9f, 0.18f, 0.18f);
						}
						else if (winScore2 >= Config.currentMISSION.opt1){
							colorLeft1 = new Color(0.9f, 0.46f, 0.17f);
						}
						else if (fin==2 && winScore2<3.2f){
							colorLeft1 = new Color(0.9f, 0.18f, 0.18f);
						}
						myText = "Distance : " + Config.winScore + " m";
						myText2 = "Max Distance : " + Config.currentScore.ToString("F1") + " m";
					}
					else if (isFin){
						colorLeft1 = new Color(1f, 1f, 1f);
						myText = "Max Distance : " + Config.winScore + " m";
					}
					else {
						myText = "Distance : -- m";
						myText2 = "Max Distance : -- m";
					}
					break;
				case Config.typeEngineBreak: break;
				case Config.typePub: break;
				}
				// The panel width follows the wider of the two lines. The panel sits 6
				// height-scaled px below the bottom of the top-left label rect.
				if (myText.Length > 0){
					Vector2 s;
					if (myText2.Length >0){
						Vector2 s1 = GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(myText));
						Vector2 s2 = GUI.skin.GetStyle("GameLabelLeft2").CalcSize(new GUIContent(myText2));
						if (s1.x < s2.x) s = s2; else s = s1;
					}
					else s = GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(myText));
					
					float wl = s.x + Mathf.RoundToInt( 10 * Config.WidthRatio);
					float hl = s.y + 6 * Config.WidthRatio;
					
					labelRectLeft.x = Screen.width - wl;
					labelRectLeft.y = 6*Config.HeightRatio + labelRectTopLeft.y + labelRectTopLeft.height;
					labelRectLeft.width = wl;
					labelRectLeft.height = hl;
					
					GUI.color = colorLeft1;
					GUI.Label(labelRectLeft,myText, "GameLabelLeft");
					if (myText2.Length > 0){
						// The second line is placed directly under the first, with a gap of 1
						// width-scaled px.
						labelRectLeft.y += labelRectLeft.height+1*Config.WidthRatio;
						GUI.color = colorLeft2;
						GUI.Label(labelRectLeft,myText2, "GameLabelLeft2");
					}
					
				}
			}
		}
	}
	/// <summary>
	/// time is in seconds; the intro replaces the regular HUD until Update counts it down to zero.
	/// </summary>
	public void ecrireIntro(string msg, float time){
		deltaIntro = time;
		labelIntro = true;
		initLabelIntro = false;
		msgIntro = msg;
	}
	
	public void ecrireLimit(bool write){
		labelLimit = write;
	}
			
	/// <summary>
	/// Any nonzero colour shows the message in red; the message replaces the regular HUD whenever
	/// no pause or intro is showing.
	/// </summary>
	public void ecrireMission(string msg, int color){
		if (color == 0) colorMission = Color.white;
		else colorMission = colorRouge;
		labelMission = true;
		initLabelMission = false;
		msgMission = msg;
		if (hasFailedExplication){
			msgMission += "\n"+failedExplication;
		}
	}
}
