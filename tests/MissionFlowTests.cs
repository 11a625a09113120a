/*
 * Plays mission index 0 and checks the flow around it: the intro and start steps, pause, failure
 * in water, star saving, platform-only ads and analytics, the touch pads, low-FPS switching and
 * the righting of an overturned car. Game.Mission launches from the menu and, by default, skips
 * the intro with Escape. Each test asserts on Config.Step, on the GUI text that Game.Play returns,
 * or on objects found by name.
 */
using UnityEngine;
using Xunit;

public class MissionFlowTests
{
	/// <summary>
	/// The car is looked up on each call, so it follows whichever object named Player is current
	/// after a restart.
	/// </summary>
	static CarPhysics Car() { return Game.Find<CarPhysics>("Player"); }

	[Fact]
	public void IntroIsSkippedByATapThenControlsShowAndTheFirstThrottleStartsTheMission()
	{
		Game.Start();
		Game.Mission(0, skipIntro: false);
		Assert.Equal(Config.stepIntroCam, Config.Step);
		Game.Play("wait 1", "click 400 240");
		Assert.Equal(Config.stepRotation, Config.Step);
		Game.Play("wait 1.2");
		Assert.Equal(Config.stepInGameButNotReady, Config.Step);
		Game.Play("axis Vertical 1", "wait 2");
		Assert.Equal(Config.stepInGame, Config.Step);
		Assert.True(Car().Speed > 10);
		var cam = GameObject.Find("Main Camera").transform;
		// CameraMove with its defaults (distance 9, height 3.5, pitch 12) and no pad turn sits
		// about 10.3 from its target: 3.5 + 9·sin12° ≈ 5.4 up and 9·cos12° ≈ 8.8 back.
		Assert.True(Vector3.Distance(cam.position, Car().transform.position) < 12); // the camera follows
	}

	[Fact]
	public void PauseOpensItsMenuStopsTimeAndReturnsToTheStepItLeft()
	{
		Game.Start();
		Game.Mission(0);
		Game.Play("axis Vertical 1", "wait 0.5");
		string pause = Game.Play("key Escape");
		Assert.Contains("\"Pause : Mission 1\"", pause);
		Assert.Contains("\"Increase FPS\" style LongBT", pause);
		Assert.Equal(0, Time.timeScale);
		Game.Play("click 30 30"); // pause button
		Assert.Equal(Config.stepInGame, Config.Step);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WaterFailsTheMissionWithRestartAndMenu()
	{
		Game.Start();
		Game.Mission(0);
		Game.Play("axis Vertical 1", "wait 0.2", "enter Water");
		Assert.Equal(Config.stepFinFailed, Config.Step);
		string panel = Game.Play("wait 3");
		Assert.Contains("\"Mission  Failed\"", panel);
		Assert.Contains("style MenuBT", panel);
		Game.Play("click 344 420"); // Restart
		Assert.Equal("CheckEZ", Engine.Level);
	}

	[Fact]
	public void AWinSavesItsStarsOnlyWhenBetter()
	{
		Game.Start();
		Game.Mission(0);
		Game.Play("axis Vertical 1", "wait 1", "enter Gate1", "enter Gate2", "enter Gate3", "enter Pad");
		string panel = Game.Play("wait 3");
		Assert.Contains("\"Mission  Completed !\"", panel);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1", 0));
		Game.Play("click 456 431"); // Continue
		string menu = Game.Play("wait 0.1");
		// The menu shows one img/staron per star, so Split gives one more piece than there are
		// stars.
		Assert.Equal(3, menu.Split("img/staron").Length - 1);

		Game.Mission(0);
		// Hitting Cone1 lowers this run to 2 stars, and the saved 3 must stay because it is
		// higher.
		Game.Play("axis Vertical 1", "wait 1", "hit Cone1", "enter Gate1", "enter Gate2", "enter Gate3", "enter Pad", "wait 3");
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1", 0));
	}

	[Fact]
	public void OnAndroidEveryThirdFailureAsksForAnInterstitialThatNeverLoadsAndAnalyticsLog()
	{
		Game.Start(platform: RuntimePlatform.Android);
		Config.DEBUG = true;
		Assert.Contains("* log analytics screen Mission 1", Game.Mission(0));
		for (int i = 1; i <= 3; i++)
		{
			// Failures are counted across restarts within one start of the game, so the
			// interstitial check is expected on the third only.
			string failed = Game.Play("axis Vertical 1", "wait 0.2", "enter Water", "wait 3");
			Assert.Contains("* log analytics event Mission Failed Level 1  0", failed);
			Assert.DoesNotContain("showInterstitial", failed);
			Assert.Equal(i == 3, failed.Contains("* log isInterstitielLoaded - False"));
			Game.Play("axis Vertical 0", "click 344 420", "wait 1.5"); // Restart: no intro again
		}
	}

	[Fact]
	public void BrakeButtonTogglesLightsAndSirenOnTheTouchPads()
	{
		Game.Start(platform: RuntimePlatform.IPhonePlayer);
		Game.Mission(0);
		var siren = GameObject.Find("Player").transform.Find("Siren").audio;
		Assert.False(siren.isPlaying);
		Game.Play("touch 86 200", "wait 1", "release");
		Assert.True(Car().Speed > 5); // throttle pad
		// A tap on the brake button at 200 400 must switch on both the siren and the Gyrophare
		// light.
		Game.Play("touch 200 400", "release");
		Assert.True(siren.isPlaying);
		Assert.True(Game.Find<Gyrophare>("Gyrophare").isActive);
	}

	[Fact]
	public void TheSteeringWheelTurnsTheCarAsTheFingerMoves()
	{
		File.WriteAllLines(Path.Combine(Path.GetTempPath(), "policecar-test.prefs"), new[] { "pad=2" });
		Game.Start(keepPrefs: true, platform: RuntimePlatform.IPhonePlayer);
		Game.Mission(0);
		// The finger moves 80 right and 80 down from where it first touched.
		Game.Play("touch 86 200", "wait 1", "release", "touch 659 259", "move 739 339", "wait 1"); // the wheel's top to its right
		Assert.True(Game.Find<GuiSteerWheel>("SteerPad").position > 0.3f);
		Assert.True(Car().transform.eulerAngles.y > 5); // turned right
	}

	[Fact]
	public void LowFramesSwitchToLowFpsAndThePauseButtonLowersQuality()
	{
		Game.Start();
		Game.Mission(0);
		Engine.Run(6, 0.06f);
		Assert.True(Config.LOW_FPS && Config.VERY_LOW_FPS);
		Game.Play("key Escape", "click 80 430");
		Assert.Equal(RenderingPath.VertexLit, Camera.main.renderingPath);
		Assert.Equal(1, PlayerPrefs.GetInt("forcelowfps", 0));
	}

	[Fact]
	public void ACarLeftUpsideDownIsRighted()
	{
		Game.Start();
		Game.Mission(0);
		Game.Play("axis Vertical 1", "wait 0.1", "axis Vertical 0");
		var car = GameObject.Find("Player").transform;
		// Roll 180 with yaw 30 leaves the car upside down; up.y above 0.99 after 2 s means it is
		// within about 8 degrees of upright.
		car.eulerAngles = new Vector3(0, 30, 180);
		Game.Play("wait 2");
		Assert.True(car.up.y > 0.99f);
	}
}
