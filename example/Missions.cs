// The host's mission scenes: what every police mission script finds or is handed, then the parts of
// the mission's type. Positions are plain values on a flat ground; no art.
using UnityEngine;
using static Example.Host;

namespace Example
{
	/// <summary>
	/// Builds a police or plane mission scene from one OneMission: first the objects every mission
	/// script looks up by name, then the parts that the mission's Type needs, each in a plain
	/// position on flat ground.
	/// </summary>
	public static class Missions
	{
		/// <summary>
		/// Reset on each Build call and kept until the next one. player is the first car built, and
		/// the follow, race and plane setups point at it.
		/// </summary>
		static GameObject mission, player;

		/// <summary>
		/// Always returns true once the scene is built. Gates and Copter read Config.currentMISSION
		/// rather than m, so the two must be the same mission, as they are when Host.Build calls
		/// this.
		/// </summary>
		public static bool Build(OneMission m)
		{
			mission = New("Mission");
			// A scene counts as a plane scene when its name is a key of Planes.Mains. Copter
			// follow missions are told apart by the scene name's prefix, not by Type.
			bool plane = Planes.Mains.ContainsKey(m.Scene), copter = m.Scene.StartsWith("FollowCopter");
			var cars = new List<GameObject>();
			// Every player car gets the input and movement scripts, and only cars that are not
			// planes also get FlipHelper and Klaxon.
			var rig = new List<Type> { typeof(MyAircraft), typeof(InputClavier), typeof(InputTactil), typeof(InputGyro), typeof(PlayerMove), typeof(CarPhysics) };
			if (!plane) rig.AddRange(new[] { typeof(FlipHelper), typeof(Klaxon) });
			// Free flight on the ground builds three identical Player cars, with i running 0, 1,
			// 2, and every other case builds one.
			for (int i = 0; i < (m.Type == Config.typeFreeFlight && !plane ? 3 : 1); i++) cars.Add(Car("Player", 8, rig.ToArray()));
			// GameObject.Find("Player") returns one of these, and the helpers below are handed
			// this first one.
			player = cars[0];
			foreach (var car in cars)
			{
				car.GetComponent<CarPhysics>().heliSplash = Engine.Prefab("Splash").transform;
				var move = car.GetComponent<PlayerMove>();
				// A straight line from (0,0) to (1,1) for all four curves, so the input passes
				// through the curve unchanged.
				move.FORWARD_CURVE = move.TURN_CURVE_STICK = move.TURN_CURVE_WHEEL = move.TURN_CURVE_TILT = new AnimationCurve(new Vector2(0, 0), new Vector2(1, 1));
				var gyro = car.AddComponent<GyroManage>();
				gyro.gyro1 = Under(car, "Gyrophare", typeof(Gyrophare)).GetComponent<Gyrophare>();
				gyro.gyro1.blue = Under(gyro.gyro1.gameObject, "Blue", typeof(LensFlare)).GetComponent<LensFlare>();
				gyro.gyro1.red = Under(gyro.gyro1.gameObject, "Red", typeof(LensFlare)).GetComponent<LensFlare>();
				gyro.audioSiren = Under(car, "Siren", typeof(AudioSource), typeof(Siren)).GetComponent<Siren>();
				Under(car, "PlayerBody").layer = 10;
				// In ground free flight every car starts inactive, and FreeMode is handed all
				// three.
				if (m.Type == Config.typeFreeFlight && !plane) car.SetActive(false);
			}

			var cam = New("Main Camera", typeof(AudioSource), typeof(Camera), typeof(Write), typeof(CameraMove), typeof(MusicFond), typeof(IntroCam));
			cam.transform.position = new Vector3(0, 5, -10);
			var intro = New("IntroCam", typeof(AudioSource));
			// One intro position per intro message, with i from 0 to 2. x = 30 - 20*i places them
			// at 30, 10 and -10.
			foreach (var (msg, i) in new[] { m.introCam1, m.introCam2, m.introCam3 }.Select((s, i) => (s, i)))
			{
				var pos = Under(intro, "IntroPos" + i, typeof(IntroCamInit));
				pos.transform.position = new Vector3(30 - 20 * i, 10, 30);
				pos.GetComponent<IntroCamInit>().Msg = msg;
			}

			var box = New("WinLostBox", typeof(AudioSource), typeof(WinLostGui)).GetComponent<WinLostGui>();
			box.starTextureOn = Resources.Load("img/staron") as Texture; box.starTextureOff = Resources.Load("img/staroff") as Texture;
			box.boxCompleteBackground = Resources.Load("img/boxresult") as Texture;
			New("PauseBox", typeof(PauseGui)).GetComponent<PauseGui>().boxBg = Resources.Load("img/boxpause") as Texture;
			var gui = New("GuiControl", typeof(ManageGUI));
			// The board and speed tools are only added for car scenes.
			if (!plane) { gui.AddComponent<ToolBoard>(); gui.AddComponent<ToolSpeed>(); }
			New("AllControls");
			Under(New("LeftPad", typeof(GUITexture), typeof(GuiPadVertical), typeof(GuiPadThrotle)), "MobilePad", typeof(GUITexture));
			Under(New("RightPad", typeof(GUITexture), typeof(GuiPadHorizontale)), "MobilePad", typeof(GUITexture));
			New("SteerPad", typeof(GUITexture), typeof(GuiSteerWheel));
			New("CenterPad", typeof(GUITexture), typeof(GuiPad));
			New("BreakButton", typeof(GUITexture), typeof(GuiButton));
			New("ActionButton", typeof(GUITexture), typeof(GuiButton));
			New("ClicButton", typeof(AudioSource));
			New("Admob", typeof(AdmobController)); // the menu's ad object, kept across scenes
			New("Fps", typeof(Fps), typeof(DetailShow), typeof(IncreaseFps));
			var beacon = New("Beacon", typeof(Beacon));
			// Placed at z = 200, the same spot as the pad below.
			beacon.transform.position = new Vector3(0, 0, 200);
			Under(beacon, "Ring", typeof(BeaconRing));
			Thing("Water", 4).transform.position = new Vector3(-50, 0, 0);
			if (m.Scene != "AirCheckMain") // without a pad, the air checklist ends at the beacon
			{
				var pad = New("Pad", typeof(Clignote));
				pad.transform.position = new Vector3(0, 0, 200);
				Under(pad, "PadLight", typeof(Renderer));
				pad.GetComponent<Clignote>().isWarning = !(copter || m.Type == Config.typeCheckpoint || m.Type == Config.typeTransport || m.Type == Config.typePub || m.Type == Config.typeBirds); // the mission main arms it
				// Copter missions and these types end through an EndMission child of the pad, and
				// all other types get Endmission2 on the pad itself.
				if (copter || m.Type == Config.typeParcours || m.Type == Config.typeTransport || m.Type == Config.typeDemolitionCount || m.Type == Config.typeLanding || m.Type == Config.typePub || m.Type == Config.typeBirds) Under(pad, "PadEnd", typeof(EndMission));
				else pad.AddComponent<Endmission2>();
			}
			if (plane)
			{
				// Plane scenes return here and skip the Type switch. Planes turns the same Player
				// into the aircraft and adds the mission main named by the scene.
				Planes.Aircraft(player);
				Planes.Parts(mission, beacon, m.Scene);
				return true;
			}

			switch (m.Type)
			{
				case Config.typeFreeFlight:
					mission.AddComponent<FreeMode>().allCars = cars.ToArray();
					break;
				case Config.typeTransport:
					mission.AddComponent<TransportMain>();
					// Transport adds its own main, then jumps to the checkpoint case for the
					// gates, cones, MAP2 and ground options.
					goto case Config.typeCheckpoint;
				case Config.typeSurvive:
					mission.AddComponent<SurviveMain>();
					break;
				case Config.typeCheckpoint:
					var checkMain = mission.AddComponent<CheckMain>();
					New("MAP2", typeof(AudioSource));
					// A chain of three gates at z 50, 100 and 150.
					checkMain.firstCheck = Gates(mission, 3);
					for (int i = 1; i <= 3; i++) Under(mission, "Cone" + i, typeof(ConeTouched));
					// opt1 picks at most one ground strip: 1 adds a Grass-tagged box, 2 a
					// Border-tagged box, and any other value adds neither.
					if (m.opt1 == 1) Thing("Grass", 0).tag = "Grass";
					if (m.opt1 == 2) Thing("Border", 0).tag = "Border";
					break;
				case Config.typeFollowMe:
					if (copter) Copter(beacon);
					else
					{
						var follow = mission.AddComponent<FollowCar>();
						follow.myCar = player.transform;
						// The AI car starts 40 m ahead when opt3 is 2, else 15 m. DistanceFailed
						// is opt2 + 2, so opt2 = 10 gives 12.
						follow.aiCar = AiCar("AICar", new Vector3(0, 0, m.opt3 == 2 ? 40 : 15), Path("AIPath", 3)).transform;
						follow.removeColider = Thing("Barrier", 0);
						follow.DistanceFailed = m.opt2 + 2;
						mission.AddComponent<AudioSource>();
					}
					break;
				case Config.typeRace:
					var race = mission.AddComponent<RaceCheckpoint>();
					mission.AddComponent<AudioSource>();
					race.firstCheck = Gates(mission, 3);
					var path = Path("AIPath", 3);
					// Three AI cars share one path, side by side at x 4, 8 and 12, 5 m behind the
					// start.
					for (int i = 1; i <= 3; i++) AiCar("AI" + i, new Vector3(4 * i, 0, -5), path).GetComponent<AIMain>().waitBeginDist = 1000;
					New("ControlAI", typeof(ControlAI)).GetComponent<ControlAI>().myPlayer = player.transform;
					break;
				case Config.typeNoEscape:
					var noEscape = mission.AddComponent<NoescapeMain>();
					mission.AddComponent<AudioSource>();
					var escapePath = Path("AIPath", 3);
					// opt2 sets how many chasers there are, truncated by the cast. For example,
					// opt2 = 2 gives AI1 at x 5 and AI2 at x 10, both 20 m ahead, and 0 gives an
					// empty array.
					noEscape.AIcars = Enumerable.Range(1, (int)m.opt2).Select(i => AiCar("AI" + i, new Vector3(5 * i, 0, 20), escapePath).GetComponent<AIMain>()).ToArray();
					// canExplose is set only when opt3 is 1.
					foreach (var ai in noEscape.AIcars) ai.canExplose = m.opt3 == 1;
					break;
				case Config.typeDemolition:
				case Config.typeDemolitionCount:
					if (m.Type == Config.typeDemolition) mission.AddComponent<DemolitionMain>().Player = player.rigidbody;
					else mission.AddComponent<DemolitionCount>();
					// Demolition builds star3 objects, compared as a float, so star3 = 4.5 builds
					// four. The counting variant always builds six.
					for (int i = 1; i <= (m.Type == Config.typeDemolition ? m.star3 : 6); i++)
					{
						var one = Under(mission, "Object" + i, typeof(AudioSource), typeof(DemolitionOne)).GetComponent<DemolitionOne>();
						one.timeBeforeExplode = 0.5f;
						// Each object gets its own fresh prefab from BallonExplode.
						one.balloonExplode = BallonExplode();
					}
					break;
				case Config.typeParcours:
					var parcours = mission.AddComponent<ParcoursMain>();
					mission.AddComponent<AudioSource>();
					for (int i = 1; i <= 2; i++) Under(mission, "Star" + i, typeof(ParcoursStar));
					// opt1 = 1 adds an Airplane transform 100 m ahead, and otherwise the field is
					// left unset.
					if (m.opt1 == 1) { parcours.Airplane = New("Airplane").transform; parcours.Airplane.position = new Vector3(0, 0, 100); }
					break;
				case Config.typePedestrian:
					var pedes = Under(mission, "Pedestrians");
					var walk = Path("PedesPath", 2);
					for (int i = 1; i <= 3; i++)
					{
						var walker = AiCar("Pedestrian" + i, new Vector3(-10 + 5 * i, 0, 30), walk); // facing their path
						walker.GetComponent<CarControl>().maxSpeed = 2; // walking
						walker.transform.parent = pedes.transform;
						walker.GetComponent<AIMain>().canExplose = true; // knocked down when hit
					}
					mission.AddComponent<PedesMain>();
					break;
				case Config.typeDodge:
					var dodge = mission.AddComponent<DodgeMain>();
					mission.AddComponent<AudioSource>();
					dodge.balloonExplode = BallonExplode();
					var wrongWay = Path("AIPath", 2);
					// Three AI cars start at z 50, 100 and 150 on a two-point path whose points
					// lie at z 60 and 120.
					for (int i = 1; i <= 3; i++) AiCar("AI" + i, new Vector3(0, 0, 50 * i), wrongWay).GetComponent<AIMain>().canExplose = true;
					break;
			}
			return true;
		}

		/// <summary>
		/// Get adds CarControl, AudioSource and Rigidbody only when the script list did not already
		/// bring one, so none is doubled.
		/// </summary>
		static GameObject Car(string name, int layer, params Type[] scripts)
		{
			var car = New(name, scripts);
			car.layer = layer;
			car.Get<CarControl>();
			car.Get<AudioSource>();
			car.Get<Rigidbody>().useGravity = false; // flat ground: no fall
			return car;
		}

		/// <summary>
		/// A box collider on the given layer, left at the origin unless the caller moves it.
		/// </summary>
		static GameObject Thing(string name, int layer)
		{
			var g = New(name, typeof(BoxCollider));
			g.layer = layer;
			return g;
		}

		/// <summary>
		/// Makes a new prefab on each call, so callers never share one.
		/// </summary>
		static Transform BallonExplode()
		{
			var p = Engine.Prefab("BallonExplode");
			p.AddComponent<AudioSource>(); p.AddComponent<Rigidbody>(); p.AddComponent<BallonExplode>();
			return p.transform;
		}

		// checkpoints in a chain under the mission main, 50 m apart
		public static CheckWarn Gates(GameObject parent, int n)
		{
			// Links run both ways, so each gate knows its neighbours. n = 3 gives Gate1 to Gate3
			// at z 50, 100 and 150 linked 1-2-3, and n = 0 returns null.
			CheckWarn first = null, last = null;
			for (int i = 1; i <= n; i++)
			{
				var g = Under(parent, "Gate" + i, typeof(Renderer), typeof(BoxCollider), typeof(CheckWarn));
				g.transform.position = new Vector3(0, 0, 50 * i);
				var c = g.GetComponent<CheckWarn>();
				c.StayActive = Config.currentMISSION.Type == Config.typeRace; // the AI cars pass them too
				if (last != null) { last.nextCheck = c; c.previousCheck = last; } else first = c;
				last = c;
			}
			return first;
		}

		// an AI path: a chain of AIChecks, each with one goal point
		static AIChecks Path(string name, int n)
		{
			// Links run forward only, and the last check keeps nextId unset. Objects are top
			// level, named name + i, such as AIPath1, with points at z 60, 120 and 180 for n = 3.
			AIChecks first = null, last = null;
			for (int i = 1; i <= n; i++)
			{
				var c = New(name + i, typeof(AIChecks));
				Under(c, "Point").transform.position = new Vector3(0, 0, 60 * i);
				var check = c.GetComponent<AIChecks>();
				if (last != null) last.nextId = check; else first = check;
				last = check;
			}
			return first;
		}

		static GameObject AiCar(string name, Vector3 position, AIChecks path)
		{
			// AI cars go on layer 12, against layer 8 for the Player.
			var car = Car(name, 12, typeof(AIMoveToPoint), typeof(AIMain));
			car.transform.position = position;
			car.GetComponent<AIMain>().firstCheck = path;
			return car;
		}

		// the copter to follow: AI with its physics, rotors and route
		static void Copter(GameObject beacon)
		{
			var ai = New("AI", typeof(Rigidbody), typeof(AudioSource), typeof(AiPhysique), typeof(AiMove), typeof(AiPointToPointMove), typeof(FollowMe), typeof(HeliScratch));
			// With gravity off, the copter stays at its 10 m start height until its scripts move
			// it.
			ai.rigidbody.useGravity = false;
			ai.transform.position = new Vector3(0, 10, 10);
			ai.GetComponent<FollowMe>().myBeacon = beacon;
			// Uses the same rule as the car follow: opt2 + 2.
			ai.GetComponent<FollowMe>().DistanceFailed = Config.currentMISSION.opt2 + 2;
			ai.GetComponent<HeliScratch>().myAudio = ai.audio;
			var model = Under(ai, "AIModele");
			Under(model, "ai_pale1", typeof(HeliRotateY));
			Under(model, "ai_pale2", typeof(HeliRotateX));
			var route = new List<ParcoursInit>();
			// Three route points 80 m apart at height 10. Each links forward through a one-element
			// nextId array, and the last keeps the empty array.
			for (int i = 1; i <= 3; i++)
			{
				var p = New("ParcoursPos" + i, typeof(ParcoursInit)).GetComponent<ParcoursInit>();
				p.transform.position = new Vector3(0, 10, 80 * i);
				p.nextId = new GameObject[0];
				if (route.Count > 0) route[^1].nextId = new[] { p.gameObject };
				route.Add(p);
			}
			// The second point, not the third, is marked isLastScoring.
			route[1].isLastScoring = true;
		}
	}
}
