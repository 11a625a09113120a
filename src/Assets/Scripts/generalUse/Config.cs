/*
 * Holds game-wide static state shared by the scripts: the current game step, the running mission
 * and its results, screen-scaling ratios, frame-rate and input settings, and the integer codes
 * that other scripts compare against. Static fields keep their values across scene loads, so Step,
 * winScore and the scores persist until a script rewrites them.
 */
using UnityEngine;
using System.Collections.Generic;

// Config
public static class Config  {
	public const int NBFREELEVEL = 16; // free to play
	
	public static bool DEBUG = false;
	public static string ID = "rcpolicecar";	
	public static string BundleID = "com.i6.rcpolicecar";

	
	public static bool NOADS = false;
	public static bool UNLOCKLASTLEVEL = false;

	// fps
	public static int constLowFps1 = 30;
	public static int constLowFps2 = 20;
	

	
	
	// touchPhase
	public const int touchNone = 0;
	public const int touchDown = 1;
	public const int touchMove = 2;
	public const int touchUpIn= 3;
	public const int touchUpOut = 4;
	public const int touchUp = 5;
	
	// steps
	public const int stepRotation = 0;
	/// <summary>
	/// Step values are not in listing order; scripts compare Config.Step against these exact
	/// numbers, so each must stay distinct.
	/// </summary>
	public const int stepIntroCam = 7;
	public const int stepInGame = 1;
	public const int stepFin = 2;
	public const int stepFinFailed = 6;
	public const int stepPause = 3;
	public const int stepSlowMotion = 4;
	public const int stepInGameButNotReady = 5;
	
	// TYPEMISSION
	public const int typeFreeFlight = 0;
	/// <summary>
	/// Mission type codes are matched against currentMISSION.Type; for example, typeRace enables
	/// lap looping in AIMain and typeDodge sends building hits to DodgeMain.
	/// </summary>
	public const int typeWaterLand = 1;
	public const int typeParking = 2;
	public const int typeTakeOff = 3;
	public const int typeLanding = 4;
	public const int typeCheckpoint= 5;
	public const int typeEngineBreak= 6;
	public const int typePub = 7;
	public const int typeFollowMe = 8;
	public const int typeLoop = 9;
	public const int typeRoll = 10;
	public const int typeUturn = 11;
	public const int typeTutoPa47 = 12;
	public const int typeSpin = 13;
	public const int typeUpsideDown = 14;
	public const int typeSkyWriting = 15;
	public const int typeCarrier = 16;
	public const int typeCanadair = 17;
	public const int typeBalloon = 18;
	public const int typeBirds = 19;
	
	// v2
	public const int typeRazmotte = 20;
	public const int typeTempest = 21;
	public const int typeParcours = 22;
	public const int typeTransport = 23;
	public const int typeRace = 24;
	public const int typeNoEscape = 25;
	public const int typeDemolition= 26;
	public const int typePedestrian= 27;
	public const int typeSurvive = 28;
	public const int typeDodge = 29;
	public const int typeDemolitionCount = 30;
	public const int typeRescue = 31;
	
	

	
	public static GUISkin guiskin; 
	
	/// <summary>
	/// Gameplay scripts read Step every frame to decide whether to act; ExplodeAll sets it to
	/// stepFinFailed on a crash.
	/// </summary>
	public static int Step = 0;
	public static int LastStep = 0;
	
	public static int CurrentCar = 0;
	public static bool isInitailzed = false;
	
	public static bool showIntro = true;
	public static bool comeFromOpengl = false;
	
	
	public static int nbMissionJouer = 0;
	public static int nbMissionFail = 0;		
	public static int SelectPage = 0;
		  
	///////////// scaling
	public static bool Tablette = false;
	public static bool MiniTablette = false;
	public static bool Mini = false; 
	
	/// <summary>
	/// This is the 800 by 480 design resolution; under the ratio noted below, a 1600-pixel-wide
	/// screen gives WidthRatio 2.
	/// </summary>
	public static float FictifWidth = 800;
	public static float FictifHeight = 480;
	
	public static float HeightRealRatio = 480f;
	public static float WidthRealRatio = 1f;
	public static float WidthRatio = 1; // px reel / 800 voulu
	public static float HeightRatio = 1; // px reel / 480 voulu

	public static float screenDPI = 1.0f;
	
	public static bool showGUI = false;
	
	/// <summary>
	/// Mission scripts write these results: BirdExt uses currentScore for birds found,
	/// currentScore2 for nearest-bird distance (-1 once done) and winScore for the time as text.
	/// </summary>
	public static int winNbStar = 0; // Winning stars
	public static float currentScore = 0;
	public static float currentScore2 = 0;
	public static float currentScore3 = 0;
	public static string winScore = string.Empty;
	
	public static bool LOW_FPS = false;
	public static bool LOWMENU_FPS = false;
	public static bool VERY_LOW_FPS = false;
	
	public static bool forceLOWFPS = false;
	// settings
	
	public static bool leftHand = false;
	public static int PadMode = 0; // joy 0,1,2
	
	public static bool CloseWhenAwake = false;
	
	public static int isCockpit = 0;
	
	/// <summary>
	/// AIMain, AudioProp and BirdExt read Type or other fields from this in Awake or Start, so it
	/// must be set before their scenes load.
	/// </summary>
	public static OneMission currentMISSION = null;
	public static int nbMISSION = 0;
	public static List<OneMission> AllMissions = null;
	
	public static float AudioTime = 0; //audio.time des engines
	
	public static float slowMotionSpeed = 0.2f;
	
	public static bool StatOnce = false;
	
	public static bool hasBonus1 = false;
	public static bool hasBonus2 = false;
	public static bool hasBonus3 = false;
	
	public static bool hasBonusAile = false;

	
	public static int setTexture = 0;

	
	public static bool muteAll = false;
	public static bool muteMusic = false;
	public static bool skipIntro = false;
	
	
	/// <summary>
	/// These load from Resources when Config's static initializer runs on first use; a missing
	/// asset leaves the field null.
	/// </summary>
	public static Texture2D TexturePad0 = (Texture2D) Resources.Load("img/tiltbt");
	public static Texture2D TexturePad1 = (Texture2D) Resources.Load("img/stickbt");
	public static Texture2D TexturePad2 = (Texture2D) Resources.Load("img/wheelbt");
	
	
	/// <summary>
	/// Names which part of a plane touched first; ExplodeAll branches on AileLeft, AileRight and
	/// the two fuselage values.
	/// </summary>
	public enum PieceEnum {
		 WheelFront = 0,
		 WheelRear = 1,
		 AileLeft = 2,
		 AileRight = 3,
		 FuselageMain = 4,
		 FuselageRear = 5
		
		
	}
	
	
	
	public static int PubProvider = 0; 
	public static int PubHz = 2;
		
	
	public const int typeSBNone = 0;
	public const int typeSBCanadair = 1;
	
	// PUB IAS
	public static Texture2D ias_imageicon1 = null;
	public static Texture2D ias_image1 = null;
	public static Texture2D ias_image2 = null;
	public static Texture2D ias_image3 = null;
	
	public static string ias_line1 = string.Empty;
	public static string ias_line2 = string.Empty;
	public static string ias_line3 = string.Empty;
	public static string ias_url1 = string.Empty;
	public static string ias_url2 = string.Empty;
	public static string ias_url3 = string.Empty;

}
