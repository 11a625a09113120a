/*
 * Plays each kind of catalogue mission, chosen by its index, to a win or a failure and checks the
 * HUD text, the failure message on the Main Camera's Write, Config.winNbStar and the saved stars.
 * Gates, pads, water and hits are raised as host commands, some of them by a named car. Follow and
 * Hold instead move or pin cars directly, frame by frame, for the tail, chase and escape cases.
 */
using UnityEngine;
using Xunit;

// each catalogue mission type played to its result; index = place in InitMissions
public class MissionTypeTests
{
	static string Win() { return Game.Play("wait 3"); }
	static Transform T(string name) { return GameObject.Find(name).transform; }

	// the test drives: the Player kept at that gap behind a car, frame after frame
	static void Follow(string car, float gap, float seconds)
	{
		// t grows by 0.02 on each pass, so seconds = 3 makes 150 calls to Engine.Frame.
		for (float t = 0; t < seconds; t += 0.02f)
		{
			// The gap is taken along world z, whichever way the car faces.
			T("Player").position = T(car).position - new Vector3(0, 0, gap);
			Engine.Frame();
		}
	}

	// the test holds that car still (blocked) for a while
	static void Hold(string car, float seconds)
	{
		// Velocity is also zeroed on every frame, because switching the control off does not stop
		// a body that is already moving; the control is switched back on afterwards.
		Game.Find<CarControl>(car).enabled = false;
		for (float t = 0; t < seconds; t += 0.02f) { T(car).rigidbody.velocity = Vector3.zero; Engine.Frame(); }
		Game.Find<CarControl>(car).enabled = true;
	}

	[Theory]
	[InlineData(3, "enter Grass", "\"Grass Touched : YES\"")] // opt1 1
	[InlineData(7, "hit Border", "\"Border Touched : YES\"")] // opt1 2
	public void SoloRaceTouchesCostAStar(int index, string touch, string hud)
	{
		Game.Start();
		Game.Mission(index);
		// One touch turns the HUD flag to YES, and the three gates then win with 2 stars instead
		// of 3.
		Assert.Contains(hud, Game.Play("axis Vertical 1", "wait 1", touch));
		Game.Play("enter Gate1", "enter Gate2", "enter Gate3");
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(2, Config.winNbStar);
	}

	[Theory]
	[InlineData(10, 3)] // within star3 (33 s)
	[InlineData(36, 2)] // within star2 (37 s) only
	[InlineData(40, 1)]
	public void StuntsStarsByTime(float seconds, int stars)
	{
		Game.Start();
		Game.Mission(11);
		// The wait sets the finish time against star3 33 s and star2 37 s: 10 gives 3 stars, 36
		// gives 2 and 40 gives 1. The same count is saved as mission_29.
		Game.Play("axis Vertical 1", "wait " + seconds, "enter Gate1", "enter Gate2", "enter Gate3", "enter Pad");
		Win();
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(stars, PlayerPrefs.GetInt("mission_29", 0));
	}

	[Fact]
	public void EscortWinsWhenThePresidentArrivesAndFailsWhenHit()
	{
		Game.Start();
		Game.Mission(4);
		Game.Play("axis Vertical 1", "enter Pad", "wait 1");
		Assert.Equal(Config.stepInGame, Config.Step); // the pad does not end the escort
		Game.Play("wait 6", "axis Vertical -1", "wait 1", "axis Vertical 0"); // close behind, then brakes as he stops
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(3, Config.winNbStar); // never more than 30 m behind

		Game.Play("click 456 431");
		Game.Mission(4);
		// A hit on the escorted car fails the mission at once, before any result wait.
		Game.Play("axis Vertical 1", "wait 0.5", "hit AICar");
		Assert.Equal(Config.stepFinFailed, Config.Step);
		Assert.Equal("You have hit the president...", Game.Find<Write>("Main Camera").failedExplication);
	}

	[Fact]
	public void TailFailsWithTheBeaconOnOrTooClose()
	{
		Game.Start(platform: RuntimePlatform.Android);
		Game.Mission(20);
		// The Brake button switches the beacon on, so 3 s at a 40 gap ends in the beacon failure.
		Game.Play("axis Vertical 1", "wait 0.1", "button Brake");
		Follow("AICar", 40, 3);
		Assert.Equal("Be discreet...\nDon't active the beacon !", Game.Find<Write>("Main Camera").failedExplication);

		Game.Play("wait 3", "click 344 420", "wait 1.5", "axis Vertical 1", "wait 0.1");
		// After a restart, the same follow at a 10 gap fails for being too close within 0.1 s.
		Follow("AICar", 10, 0.1f);
		Assert.Equal("You have get noticed...\nYou were too close !", Game.Find<Write>("Main Camera").failedExplication);
	}

	[Fact]
	public void CopterChaseIsWonAtThePadOnlyAfterItsEndAndLostWhenOutrun()
	{
		Game.Start();
		Game.Mission(2);
		Game.Play("axis Vertical 1", "wait 1", "enter PadEnd", "wait 1.5", "exit PadEnd");
		Assert.Equal(Config.stepInGame, Config.Step); // the pad waits for the end of the chase
		// 40 s held 30 behind the AI lasts past the end of the chase, after which PadEnd completes
		// the mission.
		Follow("AI", 30, 40);
		Assert.Contains("Go to the parking Pad", Game.Play("enter PadEnd", "wait 1.5"));
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(3, Config.winNbStar); // 3.75 <= star3

		Game.Play("axis Vertical 0", "click 344 420", "wait 1.5", "axis Vertical 1", "wait 0.1", "axis Vertical 0", "wait 20");
		Assert.Equal("You have been outrun...", Game.Find<Write>("Main Camera").failedExplication);
	}

	static void Gates(string car, params int[] gates) { foreach (int g in gates) Game.Play("enter Gate" + g + " by " + car); }

	[Fact]
	public void RaceCountsLapsAndPositionAgainstTheAICars()
	{
		Game.Start();
		Game.Mission(10); // 2 laps, star3 = 1st, star2 = 2nd; the AI cars start behind the line, Gate3
		Game.Play("axis Vertical 1", "wait 0.5");
		Gates("AI1", 3, 1);
		// Position is the number of AI cars that passed this gate on this lap, plus one. AI1 went
		// through Gate1 first, so 1 + 1 = 2nd.
		Assert.Contains("\"Position : 2nd\"", Game.Play("enter Gate1"));
		// Gate3 is the last check, so passing it adds a lap: currentScore becomes 1, shown as lap
		// 2 of 2.
		Assert.Contains("\"Lap : 2 / 2\"", Game.Play("enter Gate2", "enter Gate3"));
		Gates("AI1", 2, 3, 1, 2, 3);
		Gates("AI2", 3, 1, 2, 3, 1, 2, 3);
		// On lap 1 both AI1 and AI2 have passed Gate2 before the player, so 2 + 1 = 3rd.
		Assert.Contains("\"Position : 3rd\"", Game.Play("enter Gate1", "enter Gate2"));
		Game.Play("enter Gate3");
		// Gate3 makes currentScore 2, which reaches opt1 = 2. Position 3 is above star2 = 2, so
		// the result is 1 star with winScore "3".
		Assert.Contains("\"Your Position : 3 \"", Win());
		Assert.Equal(1, Config.winNbStar);
	}

	[Fact]
	public void NoEscapeCountsGangstersInTheWaterOrFailsWhenAllEscape()
	{
		Game.Start();
		Game.Mission(19); // 3 gangsters
		Assert.Contains("\"Gangster left: 2 / 3\"", Game.Play("axis Vertical 1", "wait 0.5", "enter Water by AI1"));
		Game.Play("enter Water by AI2", "enter Water by AI3");
		Win();
		Assert.Equal(3, Config.winNbStar);

		Game.Play("click 344 420", "wait 1.5", "axis Vertical 1", "wait 0.1", "axis Vertical 0");
		for (int i = 0; i < 3; i++) { Hold("AI1", 1.5f); Game.Play("wait 0.5"); } // brief stops: not stuck, not crashed
		// The 20 s wait lets every gangster get away, since none was sent into the water.
		Game.Play("wait 20");
		Assert.Equal("All gangsters escaped...", Game.Find<Write>("Main Camera").failedExplication);
	}

	[Fact]
	public void DemolitionStarsByObjectsDestroyedWhenTimeRunsOut()
	{
		Game.Start();
		Game.Mission(28); // 90 s, star2 = 8
		Game.Play("axis Vertical 1", "wait 0.5");
		for (int i = 1; i <= 8; i++) Game.Play("enter Object" + i);
		Assert.Contains("\"Objects destroyed  : 8\"", Game.Play("wait 1"));
		// 92 s passes the 90 s limit. The 8 objects reach star2 but, going by the result, not
		// star3.
		Assert.Contains("\"Your Exploded things : 8 \"", Game.Play("wait 92"));
		Assert.Equal(2, Config.winNbStar);
	}

	[Fact]
	public void ClearTheRoadEndsOnThePad()
	{
		Game.Start();
		Game.Mission(6);
		Game.Play("axis Vertical 1", "wait 0.5");
		for (int i = 1; i <= 6; i++) Game.Play("enter Object" + i);
		Game.Play("enter PadEnd", "wait 1.5");
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(3, Config.winNbStar);
	}

	[Theory]
	[InlineData(24, 2)] // obstacle course: the stars picked up, then the pad
	[InlineData(16, 0)] // aircraft accident: stop by the airplane
	public void ObstacleCourseAndAccidentRun(int index, int stars)
	{
		Game.Start();
		Game.Mission(index);
		Game.Play("axis Vertical 1", "wait 0.5");
		// The stars argument counts Star pickups, not the result: the expected stars are set by
		// index below, 3 for 24 and 1 for 16.
		for (int i = 1; i <= stars; i++) Game.Play("enter Star" + i);
		if (index == 24) Game.Play("enter PadEnd", "wait 1.5");
		else { Game.Play("axis Vertical 0"); T("Player").position = new Vector3(0, 0, 90); }
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(index == 24 ? 3 : 1, Config.winNbStar);
	}

	[Fact]
	public void DodgeCountsCollisionsWithTheCarsOnTheWrongWay()
	{
		Game.Start();
		Game.Mission(17); // star3 = 0, star2 = 2
		// Two hits on AI1 in a row count as one collision, which is within star2 = 2 but over
		// star3 = 0.
		Assert.Contains("\"Collision Cars : 1\"", Game.Play("axis Vertical 1", "wait 0.5", "hit AI1", "hit AI1"));
		Game.Play("enter Pad");
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(2, Config.winNbStar);
	}

	[Fact]
	public void PedestriansHitAreCountedAndTimeRunningOutFails()
	{
		Game.Start();
		Game.Mission(1); // 50 s, star3 = 0 hit
		Game.Play("axis Vertical 1");
		Assert.Contains("\"Pedestrians hit : 0\"", Game.Play("wait 5")); // they walk their path
		// The hit counts when it is made by PlayerBody; one hit is over star3 = 0, so the pad
		// gives 2 stars.
		Assert.Contains("\"Pedestrians hit : 1\"", Game.Play("hit Pedestrian1 by PlayerBody"));
		Game.Play("enter Pad");
		Win();
		Assert.Equal(2, Config.winNbStar);

		// 51 s passes the 50 s limit without reaching the pad.
		Game.Play("click 344 420", "wait 1.5", "axis Vertical 1", "wait 51");
		Assert.Equal(Config.stepFinFailed, Config.Step);
	}

	[Fact]
	public void TransportAndSurviveEndOnThePadWithTheStarsOfTheirMissionMain()
	{
		Game.Start(); // no catalogue mission: the scenes are loaded by name
		// The scene is loaded by name through the host's level command, then Escape skips the
		// intro as Game.Mission does.
		Game.Play("level Transport 23 3 2", "key Escape", "wait 1.5", "axis Vertical 1", "wait 0.5", "enter Gate1", "enter Gate2", "enter Gate3", "enter PadEnd", "wait 1.5");
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal(3, Config.winNbStar); // no ball lost

		Game.Start();
		Game.Play("level Survive 28 100 50", "key Escape", "wait 1.5", "axis Vertical 1", "wait 0.5", "enter Pad");
		Assert.Contains("\"Mission  Completed !\"", Win());
		Assert.Equal("100", Config.winScore); // life kept
	}

	[Fact]
	public void FreeModeSwitchesBetweenItsThreeCars()
	{
		Game.Start();
		Game.Mission(29);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_0", 0));
		Assert.Contains("style Car2BT", Game.Play("axis Vertical 1", "wait 0.2"));
		// The car button at 670 20 selects car 1 and loads FreeFlight.
		Game.Play("click 670 20");
		Assert.Equal(1, Config.CurrentCar);
		Assert.Equal("FreeFlight", Engine.Level);
	}
}
