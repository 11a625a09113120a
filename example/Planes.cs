// The host's plane scenes (no catalogue mission asks for them; a test loads one by the name of its
// mission main): the aircraft, and each plane mission's main with its parts. Empty inspector fields
// are handed what their name and type ask for.
using System.Reflection;
using UnityEngine;
using static Example.Host;

namespace Example
{
	public static class Planes
	{
		// each mission main and the pickups or zones put under it
		public static readonly Dictionary<string, Type[]> Mains = new()
		{
			["LoopMain"] = new Type[0], ["RollMain"] = new Type[0], ["SpinMain"] = new Type[0], ["Skywriting"] = new Type[0],
			["FFMain"] = new Type[0], ["TakeoffMain"] = new Type[0], ["TutoPa47"] = new[] { typeof(TutoPa47Star) },
			["UpsideCheck"] = new[] { typeof(UpsideCheckStar) }, ["AirCheckMain"] = new[] { typeof(AirCheckStar) },
			["BirdExt"] = new Type[0], ["WaterlandMain"] = new[] { typeof(WaterLandStar) }, ["CanadairMain"] = new[] { typeof(CanadairStar) },
			["CarrierMain"] = new[] { typeof(CarrierStar) }, ["EngineBreakMain"] = new[] { typeof(EnginbreakStar) },
			["LandingMain"] = new[] { typeof(LandingZone) }, ["PubMain"] = new[] { typeof(PubStar) },
			["RazmotteMain"] = new[] { typeof(RazmotteRunway), typeof(RazmotteStar) }, ["TempeteMain"] = new[] { typeof(TempeteRunway), typeof(TempeteStar) },
		};

		static GameObject player, beacon;

		/// <summary>The aircraft, on the Player that also carries the police rig the shared scripts use.</summary>
		public static void Aircraft(GameObject p)
		{
			player = p;
			p.tag = "FuselageMain"; // its body collider
			p.rigidbody.useGravity = true;
			p.rigidbody.mass = 1000; p.rigidbody.angularDrag = 2; // a light aircraft
			New("Limite", typeof(AudioSource), typeof(BoxCollider)).tag = "Limite";
			New("TrailerAile");
			New("OmbrePlane", typeof(Renderer));
			New("WatterPlane", typeof(ParticleEmitter));
			Hand(p.AddComponent<AircraftPhysics>());
			Hand(p.AddComponent<Ombre>());
			New("Blob", typeof(BlobProjector)).GetComponent<BlobProjector>().Target = p.transform;
			New("Ball", typeof(AudioSource), typeof(Rigidbody), typeof(BallImpact)).layer = 9;
			New("Can", typeof(AudioSource), typeof(Rigidbody), typeof(CanImpact), typeof(CanMove)).layer = 9;
			var a = p.GetComponent<AircraftPhysics>();
			a.FrontWheel.tag = "WheelF";
			a.FrontWheel.transform.localPosition = new Vector3(0, 0, 2); // the nose wheel: it leaves the ground when the nose is up
			a.THRUST_DECROCHE_CURVE = new AnimationCurve(new Vector2(0, 1), new Vector2(0.5f, 0)); // stalls when slow
		}

		public static void Parts(GameObject mission, GameObject beaconObject, string main)
		{
			beacon = beaconObject;
			var c = mission.AddComponent(typeof(InitGame).Assembly.GetType(main));
			if (main == "UpsideCheck" || main == "AirCheckMain")
			{
				AirCheckWarn last = null;
				for (int i = 2; i >= 1; i--) // rings, each with its torus (and inside)
				{
					var ring = Under(mission, "Ring" + i, typeof(Renderer), typeof(BoxCollider), typeof(AirCheckWarn));
					Under(ring, "torus", typeof(Renderer)); Under(ring, "inside");
					ring.GetComponent<AirCheckWarn>().myNextCheck = last;
					last = ring.GetComponent<AirCheckWarn>();
					if (i == 2) // its three-star twin: AirCheckMain starts only the first ring
					{
						last.UpsideDown = main == "UpsideCheck"; // the upside-down course's second ring
						var three = Under(mission, "Ring2Star3", typeof(BoxCollider), typeof(AirCheckWarn3Star));
						Under(three, "torus", typeof(Renderer));
						last.have3StarEquivalent = three.GetComponent<AirCheckWarn3Star>();
					}
				}
				c.GetType().GetField("myFristCheck").SetValue(c, last);
			}
			if (main == "CanadairMain")
			{
				var fires = New("AllFire");
				for (int i = 1; i <= 2; i++) Under(fires, "Fire" + i, typeof(ParticleEmitter), typeof(CanadairFire));
			}
			if (main == "BirdExt")
				for (int i = 1; i <= 5; i++)
				{
					var bird = Under(mission, "Bird" + i, typeof(AudioSource), typeof(Animation), typeof(BirdExtOne));
					bird.transform.position = new Vector3(40 * i, 0, 100);
					Hand(bird.GetComponent<BirdExtOne>());
				}
			if (main == "TakeoffMain")
				Under(Under(mission, "Runway"), "TakeoffZone", typeof(BoxCollider), typeof(TakeoffZone));
			if (c is PubMain banner) banner.firstCheck = Missions.Gates(mission, 2); // the side camera starts at the second
			mission.Get<AudioSource>();
			Hand(c);
			if (c is PubMain pub) pub.myFlag.gameObject.AddComponent<PubCloth>();
			foreach (var t in Mains[main]) Under(mission, t.Name, typeof(BoxCollider), t);
		}

		/// <summary>The inspector's work: each empty public field gets what its name and type ask for.</summary>
		public static void Hand(Component c, int depth = 0)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(c);
				Type t = f.FieldType;
				string n = f.Name;
				if (v is UnityEngine.Object o ? o : v != null && !(v is Array a && a.Length == 0) && !(v is AnimationCurve)) continue;
				object x = null;
				if (t == typeof(AnimationCurve)) x = new AnimationCurve(new Vector2(0, 0), new Vector2(1, 1));
				else if (t == typeof(string[])) x = new[] { n + " 1", n + " 2" };
				else if (t == typeof(AudioClip[])) x = new[] { new AudioClip { name = n } };
				else if (t == typeof(AudioClip)) x = new AudioClip { name = n };
				else if (typeof(Texture).IsAssignableFrom(t)) x = Resources.Load("img/" + n);
				else if (t == typeof(AircraftPhysics)) x = player.GetComponent<AircraftPhysics>();
				else if (t == typeof(Transform) || t == typeof(GameObject))
				{
					var g = n.ToLower().Contains("craft") ? player : n.StartsWith("Beacon") ? beacon : Under(c.gameObject, n, typeof(ParticleEmitter), typeof(Renderer));
					if (n.Contains("Cam")) g.Get<Camera>();
					x = t == typeof(Transform) ? g.transform : g;
				}
				else if (typeof(Component).IsAssignableFrom(t) && depth < 2 && t != c.GetType())
				{
					var g = Under(c.gameObject, n, typeof(AudioSource), typeof(Renderer));
					var part = g.GetComponent(t) ?? g.AddComponent(t);
					if (part is MonoBehaviour) Hand(part, depth + 1);
					x = part;
				}
				if (x != null) f.SetValue(c, x);
			}
		}
	}
}
