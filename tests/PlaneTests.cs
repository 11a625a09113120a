/*
 * Tests drive the RC-plane missions through a scripted game host. Plane loads a level from a
 * mission main, a type number and star thresholds, skips the intro, pulses the throttle and
 * returns the player's AircraftPhysics. Each test then sets controls directly or through Game.Play
 * commands ("plane", "wait", "enter", "hit"), advances simulated time, and asserts on Config.Step,
 * Config.currentScore, Config.winNbStar and the text the host returns. PlaneSceneTests loads a
 * scene without Plane, and Param2PointTests checks the bearing helper with no scene at all.
 */
using UnityEngine;
using Xunit;

// the RC-plane scripts: the host builds a plane scene named after its mission main
public class PlaneTests
{
	/// <summary>
	/// The level line is built with invariant formatting, so fractional values such as 0.8 are
	/// written with a dot in every locale.
	/// </summary>
	static AircraftPhysics Plane(string main, int type, float star3 = 2, float star2 = 1, float opt1 = 0, float initSpeed = 0, string mode = "")
	{
		Game.Start();
		Game.Play(FormattableString.Invariant($"level {main} {type} {star3} {star2} {opt1} {initSpeed} {mode}"), "key Escape", "wait 1.2", "axis Vertical 1", "wait 0.02", "axis Vertical 0"); // intro skipped; the first throttle starts it
		// Every test starts from stepInGame, so each later Step assertion checks a transition made
		// from that state.
		Assert.Equal(Config.stepInGame, Config.Step);
		return Game.Find<AircraftPhysics>("Player");
	}
	static T MissionMain<T>() where T : Component { return Game.Find<T>("Mission"); }
	static Transform T(string name) { return GameObject.Find(name).transform; }
	static string Wait(float s) { return Game.Play("wait " + s); }
	/// <summary>
	/// Each angle is held for exactly one frame, so the mission code sees the attitudes as separate
	/// samples in the order given.
	/// </summary>
	static void Attitude(AircraftPhysics p, params Vector3[] angles) { foreach (var a in angles) { p.transform.eulerAngles = a; Engine.Frame(); } }
	static void Park(AircraftPhysics p, string near) // still, by that object
	{
		// Thrust and pitch are zeroed as well as the velocity, so the plane does not start moving
		// again on the next frame. It is placed 5 m off on x and z rather than on the object
		// itself.
		p.Thrust = 0; p.Pitch = 0;
		p.rigidbody.velocity = Vector3.zero;
		p.transform.position = T(near).position + new Vector3(5, 0, 5);
	}

	[Fact]
	public void ThrustTakesOffAndACrashExplodesTheAircraft()
	{
		var p = Plane("FFMain", 0);
		Game.Play("plane Thrust 1", "wait 8");
		Assert.Equal(AircraftPhysics.StatusEnum.Ground, p.Status); // the nose wheel stays down
		Game.Play("plane Pitch -1", "wait 3", "plane Pitch 0", "plane Roll 1", "wait 4");
		Assert.Equal(AircraftPhysics.StatusEnum.Fly, p.Status);
		Assert.True(p.vitesseSpeed > p.GROUND_TAKEOFF_SPEED && p.transform.position.y > 5); // a full roll turns it, flying
		// The full right roll must leave the heading between 45 and 180 degrees.
		Assert.InRange(p.transform.eulerAngles.y, 45, 180);
		// A 30 m/s contact with the boundary object is enough for the step to reach stepFinFailed
		// at once, before any wait.
		Engine.Collide(p.gameObject, GameObject.Find("Limite"), "Enter", new Vector3(0, 0, 30));
		Assert.Equal(Config.stepFinFailed, Config.Step);
		Assert.True(GameObject.Find("OriginFuselage") == null); // broken in pieces
		Assert.Contains("\"Mission  Failed\"", Wait(1));
	}

	[Fact]
	public void BrakesOnTheGroundCutTheThrustAndATouchDownOnTheWaterFloats()
	{
		var p = Plane("FFMain", 0);
		p.Thrust = 1;
		Wait(1);
		// On the ground the brake call is accepted, and 0.1 s later the thrust has been cut to
		// zero.
		Assert.True(p.BreaksOnOff(true));
		Wait(0.1f);
		Assert.Equal(0, p.Thrust);
		// The brake flag is cleared directly so that the take-off run can happen and the next
		// BreaksOnOff call is made in the air.
		p.Breaks = false; p.Thrust = 1; p.Pitch = -1;
		Wait(8);
		Assert.False(p.BreaksOnOff(true)); // no brakes in the air
		Wait(2);
		Game.Play("hit Water with FrontWheel");
		Assert.Equal(AircraftPhysics.StatusEnum.Water, p.Status); // touched down on the water
		// On this free-flight map, touching down on the water does not end the mission.
		Assert.Equal(Config.stepInGame, Config.Step);
	}

	[Fact]
	public void OutOfBoundsForFifteenSecondsLosesTheAircraft()
	{
		var p = Plane("FFMain", 0);
		Assert.Contains("\"!! Signal out of range !!\"", Game.Play("enter Limite"));
		// The extra half second carries the plane just past the fifteen-second limit.
		Wait(15.5f);
		Assert.Equal("Aircraft out of control...", Game.Find<Write>("Main Camera").failedExplication);
	}

	[Fact]
	public void FreeFlightEndsStoppedByTheBeacon()
	{
		var p = Plane("FFMain", 0);
		Park(p, "Beacon");
		// Three seconds parked by the beacon are enough for the completion text to appear.
		Assert.Contains("\"Mission  Completed !\"", Wait(3));
		Assert.Equal(3, Config.winNbStar);
	}

	[Theory]
	[InlineData("LoopMain", 9, "plane Pitch -1")]
	[InlineData("RollMain", 10, "plane Pitch -1,wait 0.6,plane Pitch 0,wait 2,plane Roll 1")]
	public void AerobaticsCountTwoManeuversAfterTakeOff(string main, int type, string stick)
	{
		var p = Plane(main, type, mode: "full"); // the easy mode would hold the attitude
		Game.Play("plane Thrust 1", "wait 6");
		// The inline stick string is split on commas into separate host commands. For the roll,
		// the plane climbs for 0.6 s and levels for 2 s before the full roll.
		Game.Play(stick.Split(','));
		// Timeline: 6 s of throttle, then the stick input; 7.5 s later one maneuver is counted,
		// and 6.5 s after that the second.
		Wait(7.5f);
		Assert.Equal(AircraftPhysics.StatusEnum.Fly, p.Status);
		Assert.Equal(1, Config.currentScore);
		Wait(6.5f);
		Assert.Equal(2, Config.currentScore);
		Assert.Contains("\"Mission  Completed !\"", Wait(6));
		Assert.Equal(3, Config.winNbStar);
	}

	[Fact]
	public void SpinCountsTheSpinsInARow()
	{
		// With star3 at 3 and star2 at 2, the run below has to end on two stars.
		var p = Plane("SpinMain", 13, star3: 3, star2: 2, initSpeed: 0.8f);
		Wait(4.1f);
		// The plane is lifted to 220 m so that it has height for the dive.
		p.transform.position = new Vector3(0, 220, 0);
		Wait(0.1f + 3.1f);
		// Each set sweeps the roll angle through a full turn across the ±180 wrap while the nose
		// stays pitched at 30 degrees.
		var spin = new[] { new Vector3(30, 0, 90), new Vector3(30, 0, 170), new Vector3(30, 0, -170), new Vector3(30, 0, -90), new Vector3(30, 0, -40) };
		Attitude(p, spin); // the first one shows the way
		Wait(3.1f);
		Attitude(p, spin); Attitude(p, spin);
		Attitude(p, new Vector3(0, 0, 0)); // out of the dive: done
		Wait(6);
		Assert.Equal(2, Config.winNbStar);
	}

	[Fact]
	public void SkywritingAnEightOfTwoLoopsWithFullPitch()
	{
		var p = Plane("Skywriting", 15, star3: 3, star2: 2);
		p.Pitch = -1;
		// Full down pitch with this attitude sequence makes one loop, and full up pitch with the
		// mirrored sequence makes the other, giving the eight.
		Attitude(p, new Vector3(-60, 0, 0), new Vector3(-20, 0, 0), new Vector3(60, 0, 0), new Vector3(20, 0, 0));
		p.Pitch = 1;
		Attitude(p, new Vector3(60, 0, 0), new Vector3(20, 0, 0), new Vector3(-60, 0, 0), new Vector3(-20, 0, 0));
		Assert.Contains("\"Mission  Completed !\"", Wait(6));
		Assert.Equal(3, Config.winNbStar);
	}

	[Theory]
	[InlineData("TutoPa47", 12, "TutoPa47Star")]
	[InlineData("CarrierMain", 16, "CarrierStar")]
	public void LandingByTheBeaconCountsTheStarsPickedUp(string main, int type, string star)
	{
		var p = Plane(main, type);
		// One star is picked up before landing, which gives currentScore 1 and two stars at the
		// end.
		Game.Play("enter " + star);
		Park(p, "Beacon");
		Wait(3);
		Assert.Equal(1, Config.currentScore);
		Assert.Equal(2, Config.winNbStar);
	}

	[Theory]
	[InlineData("UpsideCheck", 14)]
	[InlineData("AirCheckMain", 11)]
	public void RingsInOrderThenTheBeacon(string main, int type)
	{
		var p = Plane(main, type, star3: 1, star2: 1);
		// The star and the first ring are entered first; the type picks which mission star is
		// used.
		Game.Play("enter " + (type == 14 ? "UpsideCheckStar" : "AirCheckStar"), "enter Ring1");
		if (type == 14)
		{
			Game.Play("enter Ring2"); // upright: refused
			Assert.False(Game.Find<AirCheckWarn>("Ring2").isFinnish);
			// Rolling to 180 degrees turns the plane upside down, so the repeated entry into Ring2
			// is accepted.
			p.transform.eulerAngles = new Vector3(0, 0, 180);
		}
		Game.Play(type == 14 ? "enter Ring2" : "enter Ring2Star3"); // the checklist's three-star twin of the last ring
		Park(p, "Beacon");
		Assert.Contains("\"Mission  Completed !\"", Wait(3));
		Assert.Equal(3, Config.winNbStar);
		// On the checklist only the three-star ring counts, so count3Star is exactly 1.
		if (type == 11) Assert.Equal(1, MissionMain<AirCheckMain>().count3Star);
	}

	[Fact]
	public void BirdsFrightenedThenThePad()
	{
		var p = Plane("BirdExt", 19, star3: 60, star2: 90);
		// The plane is moved onto each bird for 0.1 s; five birds give a score of 5.
		foreach (int i in new[] { 1, 2, 3, 4, 5 }) { p.transform.position = T("Bird" + i).position; Wait(0.1f); }
		Assert.Equal(5, Config.currentScore);
		// The plane stays 1.5 s on the pad before the completion text is read.
		Game.Play("enter PadEnd", "wait 1.5");
		Assert.Contains("\"Mission  Completed !\"", Wait(3));
		Assert.Equal(3, Config.winNbStar);
	}

	[Fact]
	public void WaterLandingAfterTheGearIsLost()
	{
		var p = Plane("WaterlandMain", 1);
		Wait(10);
		Assert.Contains("Find a way to emergency landing", Wait(12));
		// The time scale is back to 1 once the emergency message has been shown.
		Assert.Equal(1, Time.timeScale);
		Game.Play("plane Thrust 1", "plane Pitch -1", "wait 6", "hit Water with FrontWheel"); // touches down on its float
		Assert.Equal(AircraftPhysics.StatusEnum.Water, p.Status);
		Assert.Contains("\"Mission  Completed !\"", Game.Play("plane Thrust 0", "wait 8")); // once it has slowed down
	}

	[Fact]
	public void WaterBomberPutsOutTheFires()
	{
		var p = Plane("CanadairMain", 17);
		Game.Play("plane Action", "enter Fire1 by WaterFall"); // an empty tank: the hatch stays shut
		// isLife 1 means the fire is still burning after the drop with an empty tank.
		Assert.Equal(1, Game.Find<CanadairFire>("Fire1").isLife);
		Game.Play("plane Thrust 1", "wait 6", "plane Pitch -1", "wait 3", "plane Pitch 1", "plane Thrust 0.3", "wait 4", "hit Water with FrontWheel"); // down on the water
		// After the water touch-down, the plane takes off again with a scooped load.
		Game.Play("plane Pitch 0", "plane Thrust 1", "wait 6", "plane Pitch -1", "wait 3"); // scooped, off again
		Game.Play("plane Action", "enter Fire1 by WaterFall", "enter Fire2 by WaterFall", "wait 1.2");
		// The loaded drop puts the fire out, so isLife reaches 0 within 1.2 s.
		Assert.Equal(0, Game.Find<CanadairFire>("Fire2").isLife);
		Game.Play("enter CanadairStar");
		Park(p, "Beacon");
		Assert.Contains("\"Mission  Completed !\"", Wait(4));
	}

	[Fact]
	public void EngineFailureRollsTheAircraftAndEndsStopped()
	{
		var p = Plane("EngineBreakMain", 6);
		MissionMain<EngineBreakMain>().PropFast = null; // single engine
		p.Thrust = 1; p.Pitch = -1;
		Wait(10.1f);
		// About ten seconds into the climb, the mission switches to slow motion.
		Assert.Equal(Config.stepSlowMotion, Config.Step);
		Wait(10);
		// Ten seconds later the engine failure has disabled the thrust.
		Assert.True(p.DisableThrust);
		Wait(0.5f);
		Assert.NotEqual(0, p.Roll); // forced roll
		Park(p, "Beacon");
		Assert.Contains("\"Mission  Completed !\"", Wait(2));
	}

	[Fact]
	public void TakeOffScoresTheSpeedAtTheLastCheckpoint()
	{
		var p = Plane("TakeoffMain", 3, star3: 20, star2: 30);
		p.Thrust = 1;
		Wait(2);
		// On the take-off mission the plane cannot lift off; it stays on the ground with flying
		// disabled.
		Assert.True(p.Status == AircraftPhysics.StatusEnum.Ground && p.DisableFly);
		Game.Play("enter TakeoffZone", "enter firstCheck");
		Assert.Contains("\"Mission  Completed !\"", Wait(3));
		Assert.Equal(3, Config.winNbStar);
	}

	[Theory]
	[InlineData("LandingMain", 4)]
	[InlineData("PubMain", 7)]
	public void LandingOnTheWheelsAndBannerEndOnThePad(string main, int type)
	{
		bool landing = type == 4; // begins in the air; 3 stars within 5 x 11 m of the zone's start
		var p = Plane(main, type, star3: landing ? 5 : 1, star2: landing ? 10 : 0, initSpeed: landing ? 0.8f : 0);
		if (landing)
		{
			// Entering the zone while airborne does not prompt for the brake; the prompt comes
			// only after front-wheel contact.
			Assert.DoesNotContain("Now press the BRAKE", Game.Play("enter LandingZone", "wait 0.5"));
			Assert.Contains("Now press the BRAKE", Game.Play("hit LandingZone with FrontWheel", "plane Breaks on", "wait 0.1")); // on the wheels
			Assert.Equal(AircraftPhysics.StatusEnum.Ground, p.Status);
		}
		else
		{
			Game.Play("enter PubStar", "enter PadEnd", "wait 1.5", "exit PadEnd");
			Assert.Equal(Config.stepInGame, Config.Step); // the pad waits for the checkpoints
			Assert.Contains("Time before normal cam", Game.Play("enter Gate1", "enter Gate2")); // side camera at the second
		}
		Game.Play("enter PadEnd", "wait 1.5");
		Assert.Contains("\"Mission  Completed !\"", Wait(3));
		Assert.Equal(3, Config.winNbStar);
	}

	[Theory]
	[InlineData("RazmotteMain", 20)]
	[InlineData("TempeteMain", 21)]
	public void LowLevelAndStormFailOnTheGroundBeforeTheRunway(string main, int type)
	{
		// opt1 is passed through the level line as 30, and initSpeed 0.8 starts the plane in
		// flight.
		var p = Plane(main, type, opt1: 30, initSpeed: 0.8f); // begins in the air
		Wait(2);
		Assert.Equal(AircraftPhysics.StatusEnum.Fly, p.Status);
		// Front-wheel contact with the Mission object counts as touching the ground short of the
		// runway.
		Game.Play("hit Mission with FrontWheel");
		Wait(0.1f);
		Assert.Equal(Config.stepFinFailed, Config.Step);
		Assert.Contains("before the runway", Game.Find<Write>("Main Camera").failedExplication);
	}

	[Fact]
	public void SideCamHandsTheCameraOverAndBack()
	{
		Plane("FFMain", 0);
		// The side camera is added at run time to the Mission object and handed over before it is
		// started.
		var side = GameObject.Find("Mission").AddComponent<SideCam>();
		Example.Planes.Hand(side);
		bool back = false;
		// The callback passed to StartSideCam sets back, which proves that the camera was handed
		// back.
		side.StartSideCam(() => back = true);
		Assert.False(Camera.main.enabled);
		Wait(3);
		// After 3 s the moving camera has reached its target to within 1 cm.
		Assert.True(Vector3.Distance(side.slowCam.position, side.targetCam.position) < 0.01f);
		side.EndSideCam();
		Wait(3);
		Assert.True(back && Camera.main.enabled);
	}
}

public class PlaneSceneTests
{
	[Fact]
	public void ShadowBlobBannerAndCansFollowThePlane()
	{
		Game.Start();
		// The mission has to be set before the scene loads, because Plane, which would set it, is
		// not used here.
		Config.currentMISSION = new OneMission { Type = 7, Scene = "PubMain" };
		Engine.Load("PubMain");
		Game.Play("key Escape", "wait 1.2", "axis Vertical 1", "wait 0.02", "axis Vertical 0");
		var plane = GameObject.Find("Player").transform;
		plane.position = new Vector3(10, 5, 20);
		Game.Play("wait 0.1");
		// The comparison is precise to one decimal place.
		Assert.Equal(plane.position.y + 50, GameObject.Find("Blob").transform.position.y, 1); // the blob projector above the plane
		Assert.True(Game.Find<AudioProp>("myAudioProp").AudioLoopProp.isPlaying); // engine sound loop after 1 s
		Game.Play("enter Can");
		Assert.True(GameObject.Find("Can").audio.isPlaying);
		Game.Play("hit Ball");
		Assert.True(GameObject.Find("Ball").audio.isPlaying);
		var flag = Game.Find<InteractiveCloth>("myFlag");
		Game.Play("key Escape"); // pause: the banner cloth stops
		Assert.False(flag.enabled);
		Game.Play("key Escape");
		Assert.True(flag.enabled);
	}
}

public class Param2PointTests
{
	[Fact]
	public void AngleIsPositiveToTheRightOfTheHeadingAsTheArrowTurns()
	{
		var p = new Param2Point();
		// A target at (10, 4, 10) with heading 0 lies 45 degrees to the right and 4 m higher.
		p.calculParam(Vector3.zero, new Vector3(10, 4, 10), 0);
		Assert.Equal(45, p.angleXZ, 2);
		Assert.Equal(4, p.distanceY, 2);
		// With a heading of 90, the same point now lies 45 degrees to the left.
		p.calculParam(Vector3.zero, new Vector3(10, 0, 10), 90);
		Assert.Equal(-45, p.angleXZ, 2);
		// A target straight behind, at 180 degrees, is 10 degrees past a heading of 170, and it is
		// 10 m away.
		p.calculParam(Vector3.zero, new Vector3(0, 0, -10), 170); // behind: the short way
		Assert.Equal(10, p.angleXZ, 2);
		Assert.Equal(10, p.maxDistance(), 2);
	}
}
