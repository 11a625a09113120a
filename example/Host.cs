// The host: builds the scenes that Unity would load (only the objects the scripts find or are
// handed) and drives frames from typed lines: click X Y, key Escape, axis NAME V, button NAME,
// wait S, enter NAME, exit NAME, hit NAME (by OTHER: not the Player; with PART: the Player's part
// that touched), pause on|off, touch X Y (held), move X Y (the held touch), release, tilt X Y Z,
// level NAME TYPE [STAR3 STAR2 OPT1 INITSPEED] [full] (full: the aircraft's full pitch and roll, not the
// easy mode), plane Thrust|Pitch|Roll V, plane Breaks on|off, plane Action (the action button).
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Example
{
	public static class Host
	{
		static readonly Dictionary<System.Reflection.FieldInfo, object> launchConfig = typeof(Config).GetFields()
			.Where(f => f.IsStatic && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));

		/// <summary>Starts the game afresh on its first scene, on that platform; prefs from the given file (else PLAYERPREFS_FILE).</summary>
		public static void Start(string prefsFile = null, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
		{
			Engine.Reset();
			Engine.platform = platform;
			if (prefsFile != null) Engine.PrefsFile = prefsFile;
			foreach (var f in launchConfig) f.Key.SetValue(null, f.Value); // Config as at launch
			Menu.loadingLevel = null;
			IASPerso.allIAS = null;
			Engine.BuildLevel = Build;
			var ias = Engine.Prefab("IASAdvert");
			ias.AddComponent<GUITexture>(); ias.AddComponent<IAS_Handler>();
			Engine.Resources["IASAdvert"] = ias;
			var admob = Engine.Prefab("Admob"); admob.AddComponent<AdmobController>();
			Engine.Resources["Admob"] = admob;
			Engine.Load("Init");
			Engine.Run(0.1f);
		}

		static bool Build(string name)
		{
			if (name == "Init") { New("Init", typeof(InitGame)).GetComponent<InitGame>().guiskin = new GUISkin(); return true; }
			if (name.Equals("Menu", StringComparison.OrdinalIgnoreCase)) { BuildMenu(); return true; }
			if (Config.currentMISSION != null && name == Config.currentMISSION.Scene) return Missions.Build(Config.currentMISSION);
			return false;
		}

		/// <summary>A scene object with its components (an AudioSource where a script plays sound).</summary>
		public static GameObject New(string name, params Type[] components) { return Under(null, name, components); }
		public static GameObject Under(GameObject parent, string name, params Type[] components)
		{
			var g = new GameObject(name);
			if (parent != null) g.transform.parent = parent.transform;
			foreach (var t in components) g.AddComponent(t);
			return g;
		}
		public static T Get<T>(this GameObject g) where T : Component { return g.GetComponent<T>() ?? g.AddComponent<T>(); }

		static void BuildMenu()
		{
			var cam = New("Camera", typeof(AudioSource), typeof(Menu), typeof(IASPerso));
			New("Background0", typeof(GUITexture));
			New("Retourbt", typeof(RetourButton));
			New("SimpleDiag", typeof(SimpleDiag));
			New("Credit", typeof(CreditText));
			New("ClicButton", typeof(AudioSource));
			var menu = cam.GetComponent<Menu>();
			menu.Decors = New("Decors");
			var turn = Under(menu.Decors, "RotateY", typeof(RotateYMenu)).GetComponent<RotateYMenu>();
			turn.allCars = new[] { Under(turn.gameObject, "Car0"), Under(turn.gameObject, "Car1"), Under(turn.gameObject, "Car2") };
			menu.myRotate = turn;
		}

		// ---- typed lines ----

		public static string Do(string line)
		{
			var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return "";
			float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
			float Opt(int i) => w.Length > i ? F(i) : 0;
			int by = Array.IndexOf(w, "by"), with = Array.IndexOf(w, "with"), end = with < 0 ? w.Length : with;
			GameObject Named(string n) => GameObject.Find(n) ?? throw new ArgumentException("no object " + n);
			GameObject Obj(int i) => Named(string.Join(" ", w.Skip(i).Take((by < 0 ? end : by) - i)));
			GameObject Other() => by < 0 ? Named("Player") : Named(string.Join(" ", w.Skip(by + 1).Take(end - by - 1)));
			Collider Part() => with < 0 ? null : Other().transform.Find(w[with + 1])?.GetComponent<Collider>() ?? throw new ArgumentException("no part " + w[with + 1]);
			try
			{
				switch (w[0])
				{
					case "click": Engine.Click(F(1), F(2)); Engine.Frame(); break;
					case "touch": // held until release
						var t = new Touch { fingerId = 1, position = new Vector2(F(1), Screen.height - F(2)), phase = TouchPhase.Began };
						Engine.SetTouches(t); Engine.Frame(); t.phase = TouchPhase.Stationary; Engine.SetTouches(t); break;
					case "move": // the held touch moves there
						if (Input.touchCount == 0) throw new ArgumentException("no touch held");
						var m = Input.GetTouch(0);
						m.position = new Vector2(F(1), Screen.height - F(2)); m.phase = TouchPhase.Moved;
						Engine.SetTouches(m); Engine.Frame(); m.phase = TouchPhase.Stationary; Engine.SetTouches(m); break;
					case "release":
						if (Input.touchCount > 0) { var r = Input.GetTouch(0); r.phase = TouchPhase.Ended; Engine.SetTouches(r); Engine.Frame(); }
						Engine.SetTouches(); break;
					case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
					case "axis": Engine.SetAxis(w[1], F(2)); break;
					case "button": Engine.PressButton(w[1]); Engine.Frame(); break;
					case "tilt": Engine.SetAcceleration(new Vector3(F(1), F(2), F(3))); break;
					case "wait": Engine.Run(F(1)); break;
					case "enter": Engine.Trigger(Other(), Obj(1), true); break;
					case "exit": Engine.Trigger(Other(), Obj(1), false); break;
					case "hit": Engine.Collide(Other(), Obj(1), "Enter", new Vector3(0, 0, 5), Part()); break;
					case "pause": Engine.ApplicationPause(w[1] == "on"); break;
					case "level": // a scene that no catalogue mission loads, with its rules (its stars saved apart)
						bool full = w[^1] == "full";
						if (full) w = w[..^1];
						Config.currentMISSION = new OneMission { Id = -1, Scene = w[1], Type = (int)F(2), star3 = Opt(3), star2 = Opt(4), opt1 = Opt(5), initSpeed = Opt(6), ezPitch = !full, ezRoll = !full };
						Engine.Load(w[1]); break;
					case "plane": // the aircraft's inputs
						var craft = Named("Player").GetComponent<AircraftPhysics>() ?? throw new ArgumentException("no aircraft");
						if (w[1] == "Thrust") craft.Thrust = F(2);
						else if (w[1] == "Pitch") craft.Pitch = F(2);
						else if (w[1] == "Roll") craft.Roll = F(2);
						else if (w[1] == "Breaks") craft.Breaks = w[2] == "on";
						else if (w[1] == "Action") // to the mission main that has one (the water bomber's hatch)
							Named("GuiControl").GetComponent<ManageGUI>().RefreshCanadairTexture((Named("Mission").GetComponent<CanadairMain>() ?? throw new ArgumentException("no action here")).ActionBT());
						else throw new ArgumentException("no input " + w[1]);
						break;
					default: return "unknown line: " + line + "\n";
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { return e.Message + "\n"; }
			Engine.Frame();
			return Output();
		}

		/// <summary>What happened since the last call, then what the GUI drew in the last frame.</summary>
		public static string Output()
		{
			var sb = new StringBuilder();
			foreach (var r in Engine.Reports) sb.Append("* ").AppendLine(r);
			Engine.Reports.Clear();
			sb.AppendLine("[" + Engine.Level + (Engine.Level != null && Engine.Level.ToLower() != "menu" ? " step " + Config.Step : "") + "]");
			Engine.Drawing last = null;
			foreach (var d in Engine.Drawn)
			{
				if (d.kind == "Texture" && d.texture == null) continue;
				if (last != null && last.kind == "Label" && d.kind == "Label" && last.text == d.text) { last = d; continue; } // outline copies
				if (last != null) sb.AppendLine("  " + last);
				last = d;
			}
			if (last != null) sb.AppendLine("  " + last);
			return sb.ToString();
		}
	}
}
