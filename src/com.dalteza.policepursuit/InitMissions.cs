/*
 * Builds the game's fixed mission catalogue in memory by filling the shared Config.AllMissions
 * list with thirty OneMission records, one per block. setAllMissions first empties the list, or
 * creates it if it is null, then adds each entry in source order. The list order is therefore the
 * order of the blocks below, not the order of their Id values. Each record pairs a Type constant
 * from Config with a scene name, a camera start vector, star thresholds with comparison-sign
 * strings, display texts and up to three numeric options whose use depends on the type. Fields a
 * block leaves unassigned keep whatever OneMission initializes them to.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no state of its own; its only output is the contents of Config.AllMissions.
/// </summary>
public static class InitMissions {


	/// <summary>
	/// Rebuilds the catalogue from scratch on every call, so calling it twice still leaves thirty
	/// entries rather than sixty. Before the first call, Config.AllMissions holds whatever it held
	/// before, possibly null.
	/// </summary>
	public static void setAllMissions()
	{
		
		//DETAIL ALL MISSIONS

		//Reset
		if ( Config.AllMissions != null )
		{
			// Clear keeps the existing list instance, so any code already holding a reference to
			// Config.AllMissions sees the rebuilt contents. The Count check only skips clearing a
			// list that is already empty.
			if ( Config.AllMissions.Count>0 )
				Config.AllMissions.Clear();
		}
		else
			Config.AllMissions   = new List<OneMission>();
		
		
		//NEW MISSION 1 slalom BEGINNER
		OneMission oneMission = new OneMission();
		// Ids are set by hand and are not in order here (1, 17, 27, 5, 100, ...); checked across
		// all thirty blocks, no Id repeats. The number in a block's heading comment often differs
		// from the Id it stores. For example, the block headed 6 stores 100. Go by the assigned Id
		// when adding an entry, and choose one not already used.
		oneMission.Id 	= 1;
		// idAircraft takes only the values 1, 2 or 3 across the whole catalogue.
		oneMission.idAircraft 	= 1;
		// The checkpoint entries are Ids 1, 5, 9, 29 and 2; they also differ in opt1 (0, 1, 2, 3
		// and 0 respectively).
		oneMission.Type 		= Config.typeCheckpoint;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		// x and z are zero in every entry; only y varies, taking -100, -80, -70, 70, 80 or 100 in
		// this file.
		oneMission.initCam = new Vector3(0,-80,0);
		oneMission.Scene 		= "CheckEZ";
		// Only star2 is set in this entry, with no sign strings, so star3, starsigne3 and
		// starsigne2 keep their OneMission defaults. The checkpoint entries with Ids 5, 9 and 2
		// follow the same pattern.
		oneMission.star2 		= 24;
        oneMission.starmsg        = "Time";
		oneMission.starunite 	= "sec";
		oneMission.opt1			= 0;
		// These display strings are free text, but some of them quote numbers also stored in
		// numeric fields (laps in the race entries, seconds in the demolition entry). Edit such
		// pairs together.
		oneMission.line1 		= "Police Driving Slalom";
		oneMission.line2 		= "Finish the Slalom";
		oneMission.introCam1 	= "Finish the course";
		oneMission.introCam2 	= "as fast as possible";
		oneMission.introCam3 	= "Don't touch the cones !";
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 17 Pedestrian Freeway EZ
		oneMission = new OneMission();
		oneMission.Id 	= 17;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typePedestrian;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "Pedestrian";
		// Sign strings pair with thresholds by suffix: starsigne3 with star3 and starsigne2 with
		// star2. Here "=" goes with 0 and "<=" with 3. Read as a comparison against the hit count,
		// 0 hits meets both, while 2 hits meets only the second.
		oneMission.starsigne3  = "=";
		oneMission.starsigne2  = "<=";
		oneMission.star3 		= 0f;
		oneMission.star2 		= 3f;
		oneMission.starmsg = "Pedestrians hit";
		oneMission.starunite  = "";
		oneMission.line1		= "Pedestrian";
		oneMission.line2		= "Don't knock down the pedestrians";
		oneMission.introCam1	= "Go quickly to the accident location";
		oneMission.introCam2	= "But don't hit the pedestrians";
		oneMission.introCam3	= "Drive safely !";
		oneMission.opt1			= 50;
		// isGyrophare is assigned only in some blocks; where a block omits it, it keeps the
		// OneMission default.
		oneMission.isGyrophare=true;
		Config.AllMissions.Add(oneMission);
		
		
		
		
		//NEW MISSION 27 Follow copter EZ
		oneMission = new OneMission();
		oneMission.Id 	= 27;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeFollowMe;
		// HasSB is not assigned in this block or in the one for Id 26, while every other entry
		// sets it to false explicitly. Here it keeps the OneMission default.
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		oneMission.Scene 		= "FollowCopterEZ";
		// No sign strings are set, so they keep their defaults. Here star3 is 5.0 while opt1 is
		// 5.5, so the star threshold and the opt1 distance differ; star2 and opt2 are both 8. Id
		// 26 uses the same four values.
		oneMission.star3		= 5.0f;
		oneMission.star2		= 8.0f;
        oneMission.starmsg    = "Max Distance";
		oneMission.starunite  = "m";
		oneMission.line1		= "Police Copter Chase";
		oneMission.line2		= "Follow the Police Copter";
		oneMission.introCam1	= "Training to keep up with helicopter";
		oneMission.introCam2	= "during police chases !";
		oneMission.introCam3	= "Don't get outrun";
		oneMission.opt1			= 5.5f;//T1 dist a partir de laquel on recupere les lumieres
		oneMission.opt2			= 8;//T2 dist a partir de laquel on arrete les lumiere
		Config.AllMissions.Add(oneMission);
	

		//NEW MISSION 5 Alone race EZ
		oneMission = new OneMission();
		oneMission.Id 	= 5;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeCheckpoint;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,100,0);
		oneMission.Scene 		= "RaceAlone";
		oneMission.star2 		= 45;
        oneMission.starmsg        = "Time";
		oneMission.starunite 	= "sec";
		oneMission.opt1			= 1;
		oneMission.line1 		= "Solo SpeedRace";
		oneMission.line2 		= "Finish the Racetrack";
		oneMission.introCam1 	= "Finish the Racetrack";
		oneMission.introCam2 	= "as fast as possible";
		oneMission.introCam3 	= "Don't touch the grass !";
		Config.AllMissions.Add(oneMission);

		//NEW MISSION 6 President Slow EZ
		oneMission = new OneMission();
		// The heading says 6, but this entry is stored as Id 100. Id 101 further down is its
		// counterpart with wider limits and a different aircraft.
		oneMission.Id 	= 100;
		oneMission.idAircraft 	= 2;
		oneMission.Type 		= Config.typeFollowMe;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "FollowPresident";
		// star3 equals opt1 and star2 equals opt2 in this entry (3 and 5). Changing one of each
		// pair without the other makes the star limits and the green/yellow limits diverge.
		oneMission.star3 		= 3;// 3 m
		oneMission.star2 		= 5;//5m
        oneMission.starmsg = "Max Distance";
		oneMission.starunite 	= "m";
		oneMission.line1 		= "Protect President";
		oneMission.line2 		= "Escort The President";
		oneMission.introCam1 	= "Follow the president limousine !";
		oneMission.introCam2 	= "Don't get outrun";
		oneMission.introCam3 	= "And don't hit him !";
		oneMission.opt1			= 3;//T1 dist limite collision green
		oneMission.opt2			= 5;//T2 dist limite collision yellow
		oneMission.opt3			= 1;//easy mode
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 56 HeliRescue EZ
		oneMission = new OneMission();
		oneMission.Id 	= 102;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeRescue;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "RescueEZ";
		// Here star3 is larger than star2 and both use ">", so the time left is scored upward.
		// With 16 and 8, for example, 10 seconds left clears the second threshold but not the
		// first.
		oneMission.star3		= 16;
		oneMission.star2		= 8;
		oneMission.starsigne3	= ">";
		oneMission.starsigne2	= ">";
        oneMission.starmsg    = "Timeleft";
		oneMission.starunite	= "sec";
		oneMission.line1		= "Emergency";
		oneMission.line2		= "Help the victims";
		oneMission.introCam1	= "There is a car accident";
		oneMission.introCam2	= "Go to this location";
		oneMission.introCam3	= "And rescue the victims";
		// The rescue entries differ in opt1 (39 here, 34 for Id 103 and 35 for Id 104) and in star
		// thresholds (16/8, 8/4, 12/7).
		oneMission.opt1			= 39;
		oneMission.isGyrophare  = true;
		Config.AllMissions.Add(oneMission);
		
		
		//MISSION 57 Demolition EZ
		oneMission = new OneMission();
		oneMission.Id 	= 28;
		oneMission.idAircraft 	= 2;
		// typeDemolitionCount is a separate Type constant from the typeDemolition used by Id 15,
		// although both scenes are demolition scenes.
		oneMission.Type 		= Config.typeDemolitionCount;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-70,0);
		oneMission.Scene 		= "DemolitionEZ";
		// The pair is "=" with 6 and ">=" with 4. Read as counts of destroyed objects, exactly 6
		// meets the first, while 4 or 5 meets only the second.
		oneMission.star3		= 6;
		oneMission.star2		= 4;
        oneMission.starmsg    = "Objects destroyed";
		oneMission.starunite	= "";
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= ">=";
		oneMission.line1		= "Clear the road";
		oneMission.line2		= "Destroy all of the objects around you";
		oneMission.introCam1	= "Remove all the objects";
		oneMission.introCam2	= "to clear the road";
		oneMission.introCam3	= "Go !";
		// opt1 is 90, the same value as Id 15, whose intro text states 90 seconds.
		oneMission.opt1			= 90;
		oneMission.isGyrophare  = true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 9  Solo race
		oneMission = new OneMission();
		oneMission.Id 	= 9;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeCheckpoint;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		oneMission.Scene 		= "RaceAloneClassic";
		oneMission.star2 		= 29;
        oneMission.starmsg    = "Time";
		oneMission.starunite 	= "sec";
		oneMission.opt1			= 2;
		oneMission.line1 		= "Solo Race";
		oneMission.line2 		= "Finish the Racetrack";
		oneMission.introCam1 	= "Finish the Racetrack";
		oneMission.introCam2 	= "as fast as possible";
		oneMission.introCam3 	= "Don't touch the border !";
		Config.AllMissions.Add(oneMission);
	
		
		//NEW MISSION 20 NoescapeDestroyVEZ
		oneMission = new OneMission();
		oneMission.Id 	= 120;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeNoEscape;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "NoescapeDestroyVEZ";
		// Both thresholds are 0 with "=", so both star levels require the same zero count. The
		// other no-escape entries (Ids 19, 11 and 106) use 1 for star2.
		oneMission.star3		= 0;
		oneMission.star2		= 0;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "=";
        oneMission.starmsg    = "Robber Escaped";
		oneMission.starunite	= "";
		oneMission.opt1			= 0;
		oneMission.opt2			= 1;
		oneMission.opt3			= 2;
		oneMission.line1		= "Stop the robber";
		oneMission.line2		= "Destroy the robber";
		oneMission.introCam1	= "Don't let the robber escape";
		oneMission.introCam2	= "Make him crash into a wall";
		oneMission.introCam3	= "before the end of the course !";
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);

		
		
		
		//NEW MISSION 58 HeliRescueMD
		oneMission = new OneMission();
		oneMission.Id 	= 103;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeRescue;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "RescueMD";
		oneMission.star3		= 8;
		oneMission.star2		= 4;
		oneMission.starsigne3	= ">";
		oneMission.starsigne2	= ">";
        oneMission.starmsg    = "Timeleft";
		oneMission.starunite	= "sec";
		oneMission.line1		= "Emergency 2";
		oneMission.line2		= "Help the victims";
		oneMission.introCam1	= "There is a car accident";
		oneMission.introCam2	= "Go to this location";
		oneMission.introCam3	= "And rescue the victims";
		oneMission.opt1			= 34;
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 50 Race
		oneMission = new OneMission();
		oneMission.Id 	= 8;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeRace;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		oneMission.Scene 		= "RaceEZ";
		// With "=", star3 matches only position 1 and star2 only position 2. Position 3 meets
		// neither, unlike Ids 23 and 24, which use "<=" with 3.
		oneMission.star3		= 1;
		oneMission.star2		= 2;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= "=";
        oneMission.starmsg    = "Position";
		oneMission.starunite	= "";
		oneMission.opt1			= 2;//nb lap normal
		oneMission.opt2			= 3;//nb lap xpert
		oneMission.line1		= "Race Opponent";
		// line2 and introCam2 both state 2 laps, matching opt1. A change to opt1 needs the same
		// change in both strings.
		oneMission.line2		= "Finish the Race (2 laps)";
		oneMission.introCam1	= "Be the first or the second";
		oneMission.introCam2	= "2 laps";
		oneMission.introCam3	= "Good luck !";
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 51 Slalom Copter
		oneMission = new OneMission();
		oneMission.Id 	= 29;
		oneMission.idAircraft 	= 2;
		oneMission.Type 		= Config.typeCheckpoint;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "CheckFire";
		// This is the only checkpoint entry that sets star3. For a time, the smaller value (33
		// seconds) is the tighter threshold and 37 the looser one, both with default signs.
		oneMission.star3 		= 33;
		oneMission.star2 		= 37;
        oneMission.starmsg    = "Time";
		oneMission.starunite 	= "sec";
		oneMission.opt1			= 3;
		oneMission.line1 		= "Police Stunts";
		oneMission.line2 		= "Finish the course";
		oneMission.introCam1 	= "Do all the Stunts";
		oneMission.introCam2 	= "as fast as possible";
		oneMission.introCam3 	= "Good luck !";
		Config.AllMissions.Add(oneMission);

		
		
		//NEW MISSION 69 MD NoescapeDestroyEZ
		oneMission = new OneMission();
		oneMission.Id 	= 19;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeNoEscape;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "NoescapeDestroy";
		oneMission.star3		= 0;
		oneMission.star2		= 1;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= "=";
        oneMission.starmsg    = "Gangsters Escaped";
		oneMission.starunite	= "";
		// opt1 to opt3 are 0, 3, 1 here. Id 106 uses 0, 2, 1, while Id 11 leaves opt3 unassigned.
		oneMission.opt1 = 0;
		oneMission.opt2 = 3;
		oneMission.opt3 = 1;
		oneMission.line1		= "Destroy gangsters";
		oneMission.line2		= "Stop all the gangsters";
		oneMission.introCam1	= "Don't let the gangsters escape";
		oneMission.introCam2	= "Make them crash into a wall";
		oneMission.introCam3	= "before the end of the course !";
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		
		
		//NEW MISSION 59 HeliRescueHD
		oneMission = new OneMission();
		oneMission.Id 	= 104;
		oneMission.idAircraft 	= 2;
		oneMission.Type 		= Config.typeRescue;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "RescueHD";
		oneMission.star3		= 12;
		oneMission.star2		= 7;
		oneMission.starsigne3	= ">";
		oneMission.starsigne2	= ">";
        oneMission.starmsg    = "Timeleft";
		oneMission.starunite	= "sec";
		oneMission.line1		= "Emergency 3";
		oneMission.line2		= "Help the victims";
		oneMission.introCam1	= "There is a car accident";
		oneMission.introCam2	= "Go to this location";
		oneMission.introCam3	= "And rescue the victims";
		oneMission.opt1			= 35;
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 53 RaceMD
		oneMission = new OneMission();
		oneMission.Id 	= 10;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeRace;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		// This race scene has its own name; the lap count in line2 and introCam2 ("1 lap") matches
		// opt1 = 1 below.
		oneMission.Scene 		= "RaceMD";
		oneMission.star3		= 1;
		oneMission.star2		= 2;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= "=";
        oneMission.starmsg    = "Position";
		oneMission.starunite	= "";
		oneMission.opt1			= 1;//nb lap normal
		oneMission.opt2			= 3;//nb lap xpert
		oneMission.line1		= "Race Opponent 2";
		oneMission.line2		= "Finish the Race (1 lap)";
		oneMission.introCam1	= "Be the first or the second";
		oneMission.introCam2	= "1 lap";
		oneMission.introCam3	= "Good luck !";
		Config.AllMissions.Add(oneMission);
		

		//NEW MISSION 2 Slalom MD
		oneMission = new OneMission();
		oneMission.Id 	= 2;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeCheckpoint;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,100,0);
		oneMission.Scene 		= "CheckMD";
		oneMission.star2   		= 33;
        oneMission.starmsg    = "Time";
		oneMission.starunite 	= "sec";
		oneMission.opt1			= 0;
		oneMission.line1 		= "Police Slalom";
		oneMission.line2 		= "Finish the Slalom";
		oneMission.introCam1 	= "Finish the course";
		oneMission.introCam2 	= "as fast as possible";
		oneMission.introCam3 	= "Don't touch the cones !";
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 55 RESCUE wIN
		oneMission = new OneMission();
		oneMission.Id 	= 105;
		oneMission.idAircraft 	= 2;
		// This entry uses typeParcours, the same Type as the obstacle course Id 4, with identical
		// star thresholds and signs. It differs by setting opt1 and isGyrophare. The type, not the
		// scene name, decides which rules apply to it.
		oneMission.Type 		= Config.typeParcours;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-80,0);
		oneMission.Scene 		= "RescuePlane";
		// star3 (2) is higher than star2 (1), both with "=". Read as a count of stars collected, 2
		// meets the first and exactly 1 meets the second.
		oneMission.star3		= 2;
		oneMission.star2		= 1;
        oneMission.starmsg    = "Stars collected";
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "=";
		oneMission.starunite	= "";
		oneMission.line1		= "Aircraft accident";
		oneMission.line2		= "Help the victims";
		oneMission.introCam1	= "There is an airplane accident";
		oneMission.introCam2	= "Go to this location";
		oneMission.introCam3	= "And rescue the victims";
		oneMission.opt1			=1;
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 21 Dodge
		oneMission = new OneMission();
		oneMission.Id 	= 22;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeDodge;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "Dodge";
		// The thresholds read as collision counts: 0 with "=" for star3, and up to 2 with "<=" for
		// star2.
		oneMission.star3		= 0;
		oneMission.star2		= 2;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "<=";
        oneMission.starmsg    = "Collision Cars";
		oneMission.starunite	= "";
		oneMission.opt1			= 0; //collision amount limit for 3 stars
		oneMission.opt2 		= 3; //collision amount limit for 2 stars
		oneMission.line1		= "Wrong Way";
		oneMission.line2		= "Dodge the cars";
		oneMission.introCam1	= "Go to the parking pad";
		oneMission.introCam2	= "Dodge the cars";
		oneMission.introCam3	= "Don't fall in the water";
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 7 President Slow MD
		oneMission = new OneMission();
		// Same limits pattern as Id 100, with all four distances raised by half a metre;
		// star3/opt1 and star2/opt2 stay equal pairwise.
		oneMission.Id 	= 101;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeFollowMe;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "FollowPresidentMD";
		oneMission.star3 		= 3.5f;// 3.5 m
		oneMission.star2 		= 5.5f;//5.5m
		oneMission.starmsg = "Max Distance";
		oneMission.starunite 	= "m";
		oneMission.line1 		= "Protect President 2";
		oneMission.line2 		= "Escort The President";
		oneMission.introCam1 	= "Follow the president limousine !";
		oneMission.introCam2 	= "Don't get outrun";
		oneMission.introCam3 	= "And don't hit him !";
		oneMission.opt1			= 3.5f;//T1 dist limite collision green
		oneMission.opt2			= 5.5f;//T2 dist limite collision yellow
		oneMission.opt3			= 1;//easy mode
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 11 NoescapeDestroy
		oneMission = new OneMission();
		oneMission.Id 	= 11;
		oneMission.idAircraft 	= 3;
		// Same Type as Ids 19, 106 and 120, on the Noescape scene. No opt3 is assigned here, so it
		// keeps the OneMission default.
		oneMission.Type 		= Config.typeNoEscape;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "Noescape";
		oneMission.star3		= 0;
		oneMission.star2		= 1;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "=";
        oneMission.starmsg    = "Gangsters Escaped";
		oneMission.starunite	= "";
		oneMission.opt1 = 0;
		oneMission.opt2 = 3;
		oneMission.line1		= "Destroy gangsters 2";
		oneMission.line2		= "Push the gangsters into the water";
		oneMission.introCam1	= "Don't let the gangsters to escape";
		oneMission.introCam2	= "Push them in the water";
		oneMission.introCam3	= "before the end of the bridge !";
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 40 Fllag meuf EZ
		oneMission = new OneMission();
		oneMission.Id 	= 20;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeFollowMe;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "FollowMeEZ";
		// As in Id 100, star3 matches opt1 and star2 matches opt2 (6 and 8), so the star distances
		// and the opt1/opt2 distances stay in step.
		oneMission.star3		= 6;//6m
		oneMission.star2		= 8;//8m
        oneMission.starmsg    = "Max Distance";
		oneMission.starunite	= "m";
		oneMission.line1		= "Car Tail";
		oneMission.line2		= "Tail the Car";
		oneMission.introCam1	= "Follow the car !";
		oneMission.introCam2	= "but remain discreet";
		oneMission.introCam3	= "and don't get noticed !";
		oneMission.opt1			= 6;//T1 dist min flash
		oneMission.opt2			= 8;//T2 distance max flash
		oneMission.opt3			= 2;//2 vrem ligth
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 48 Follow copter EZ
		oneMission = new OneMission();
		// Its heading reads "Follow copter EZ" like Id 27's, but this entry uses a different
		// scene, aircraft and camera y. It repeats Id 27's thresholds and leaves HasSB unassigned
		// in the same way.
		oneMission.Id 	= 26;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeFollowMe;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,80,0);
		oneMission.Scene 		= "FollowCopter";
		oneMission.star3		= 5.0f;
		oneMission.star2		= 8.0f;
        oneMission.starmsg    = "Max Distance";
		oneMission.starunite	= "m";
		oneMission.line1		= "Copter Chase 2";
		oneMission.line2		= "Follow the Police Copter";
		oneMission.introCam1	= "Training to keep up with helicopter";
		oneMission.introCam2	= "during police chases !";
		oneMission.introCam3	= "Don't get outrun";
		oneMission.opt1			= 5.5f;//T1 dist a partir de laquel on recupere les lumieres
		oneMission.opt2			= 8.0f;//T2 dist a partir de laquel on arrete les lumiere
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 60 NoescapeDestroyEZ
		oneMission = new OneMission();
		oneMission.Id 	= 106;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeNoEscape;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-70,0);
		oneMission.Scene 		= "NoescapeDestroyEZ";
		oneMission.star3		= 0;
		oneMission.star2		= 1;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "=";
        oneMission.starmsg    = "Gangsters Escaped";
		oneMission.starunite	= "";
		// opt2 is 2 here against 3 in Ids 19 and 11, the only option value that differs between
		// this entry and Id 19 apart from scene, camera and texts.
		oneMission.opt1 = 0;
		oneMission.opt2 = 2;
		oneMission.opt3 = 1;
		oneMission.line1		= "Destroy gangsters 3";
		oneMission.line2		= "Stop all the gangsters";
		oneMission.introCam1	= "Don't let the gangsters escape";
		oneMission.introCam2	= "Make them crash into a wall";
		oneMission.introCam3	= "before the end of the course !";
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 41 Fllag meuf MD
		oneMission = new OneMission();
		oneMission.Id 	= 16;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeFollowMe;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		oneMission.Scene 		= "FollowMe";
		oneMission.star3		= 6;//6m
		oneMission.star2		= 8;//8m
        oneMission.starmsg    = "Max Distance";
		oneMission.starunite	= "m";
		oneMission.line1		= "Car Tail 2";
		oneMission.line2		= "Tail the Car";
		oneMission.introCam1	= "Follow the car !";
		oneMission.introCam2	= "but remain discreet";
		oneMission.introCam3	= "and don't get noticed !";
		oneMission.opt1			= 6;//T1 dist min flash
		oneMission.opt2			= 8;//T2 distance max flash
		oneMission.opt3			= 2;//2 vrem ligth
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 47 //Parcours aerinen
		oneMission = new OneMission();
		oneMission.Id 	= 4;
		oneMission.idAircraft 	= 2;
		// This entry sets neither opt values nor isGyrophare; all of them keep their OneMission
		// defaults.
		oneMission.Type 		= Config.typeParcours;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,100,0);
		oneMission.Scene 		= "ParcoursMD";
		oneMission.star3		= 2;
		oneMission.star2		= 1;
        oneMission.starmsg    = "Stars collected";
		oneMission.starsigne3	= "=";
		oneMission.starsigne2	= "=";
		oneMission.starunite	= "";
		oneMission.line1		= "Obstacle Course";
		oneMission.line2		= "Finish the course";
		oneMission.introCam1	= "Get the stars";
		oneMission.introCam2	= "and finish the obstacle course";
		oneMission.introCam3	= "whithout crashing";
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 61 RaceEZ2
		oneMission = new OneMission();
		oneMission.Id 	= 23;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeRace;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		oneMission.Scene 		= "RaceEZ2";
		oneMission.star3		= 1;
		// star2 is 3 with "<=", so finishing in position 1, 2 or 3 meets it, while star3 still
		// needs exactly 1. opt2 here is 5, against 3 in Ids 8 and 10.
		oneMission.star2		= 3;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= "<=";
        oneMission.starmsg    = "Position";
		oneMission.starunite	= "";
		oneMission.opt1			= 2;//nb lap normal
		oneMission.opt2			= 5;//nb lap simple
		oneMission.line1		= "Race Opponent 3";
		oneMission.line2		= "Finish the Race (2 laps)";
		oneMission.introCam1	= "There are 2 laps";
		oneMission.introCam2	= "Try to be the first ;)";
		oneMission.introCam3	= "Good luck !";
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 62 PedestrianHD
		oneMission = new OneMission();
		oneMission.Id 	= 18;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typePedestrian;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,70,0);
		// Same thresholds, signs and texts pattern as Id 17, on a different scene and with opt1 37
		// instead of 50.
		oneMission.Scene 		= "PedestrianHD";
		oneMission.starsigne3  = "=";
		oneMission.starsigne2  = "<=";
		oneMission.star3		= 0f;
		oneMission.star2		= 3f;
		oneMission.starmsg = "Pedestrians hit";
		oneMission.starunite  = "";
		oneMission.line1		= "Pedestrian 2";
		oneMission.line2		= "Don't knock down the pedestrians";
		oneMission.introCam1	= "Go quickly to the accident location";
		oneMission.introCam2	= "But don't hit the pedestrians";
		oneMission.introCam3	= "Drive safely !";
		oneMission.opt1			= 37;
		oneMission.isGyrophare =true;
		Config.AllMissions.Add(oneMission);
		
		//NEW MISSION 49 RaceMD2
		oneMission = new OneMission();
		oneMission.Id 	= 24;
		oneMission.idAircraft 	= 3;
		oneMission.Type 		= Config.typeRace;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,-100,0);
		// Mirrors Id 23 in every scoring field (thresholds, signs, opt1 and opt2); it differs in
		// scene, aircraft and titles.
		oneMission.Scene 		= "RaceMD2";
		oneMission.star3		= 1;
		oneMission.star2		= 3;
		oneMission.starsigne3	= "=";
		oneMission.starsigne2 	= "<=";
        oneMission.starmsg    = "Position";
		oneMission.starunite	= "";
		oneMission.opt1			= 2;//nb lap normal
		oneMission.opt2			= 5;//nb lap simple
		oneMission.line1		= "Race Opponent 4";
		oneMission.line2		= "Finish the Race (2 laps)";
		oneMission.introCam1	= "There are 2 laps";
		oneMission.introCam2	= "Try to be the first ;)";
		oneMission.introCam3	= "Good luck !";
		Config.AllMissions.Add(oneMission);
		
		
		//NEW MISSION 37 Demolition
		oneMission = new OneMission();
		oneMission.Id 	= 15;
		oneMission.idAircraft 	= 2;
		oneMission.Type 		= Config.typeDemolition;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,80,0);
		oneMission.Scene 		= "Demolition";
		// Both signs are ">=". Read as a count, 12 or more exploded objects meets the first, and 8
		// to 11 meets only the second.
		oneMission.star3		= 12;
		oneMission.star2		= 8;
        oneMission.starmsg    = "Exploded things";
		oneMission.starunite	= "";
		oneMission.starsigne3	= ">=";
		oneMission.starsigne2 	= ">=";
		oneMission.line1		= "Demolition";
		oneMission.line2		= "Explode all object around you";
		oneMission.introCam1	= "Explode as much object as possible";
		oneMission.introCam2	= "in 90 sec";
		oneMission.introCam3	= "Go !";
		// The 90 here matches the "in 90 sec" quoted in introCam2; keep the two in step if either
		// changes.
		oneMission.opt1			= 90;
		Config.AllMissions.Add(oneMission);
		

		//NEW MISSION 0  FlyMode
		oneMission = new OneMission();
		// Id 0 is added last, so it sits at index 29, the end of the list, despite having the
		// smallest Id.
		oneMission.Id 	= 0;
		oneMission.idAircraft 	= 1;
		oneMission.Type 		= Config.typeFreeFlight;
		oneMission.HasSB      = false;
		oneMission.TypeSB     = Config.typeSBNone;
		oneMission.initCam = new Vector3(0,80,0);
		oneMission.Scene 		= "FreeFlight";
		// The time thresholds are set without sign strings, and 20 is the tighter value, as in the
		// other time entries. No opt values are assigned for this type.
		oneMission.star3 		= 20;
		oneMission.star2 		= 45;
        oneMission.starmsg = "Time";
		oneMission.starunite 	= "sec";
		oneMission.line1 		= "FreeMode";
		oneMission.line2 		= "Discover the environment";
		oneMission.introCam1 	= "Choose your car";
		oneMission.introCam2 	= "and play with it";
		oneMission.introCam3 	= "Enjoy !";
		Config.AllMissions.Add(oneMission);
		
	}//End SetAll Missions

}
