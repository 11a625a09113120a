/*
 * Each test starts the game through Game.Start, drives the menu with host commands (click at a
 * screen point, key, wait) and checks the returned GUI text along with Config, PlayerPrefs and
 * Engine state. Settings are preset by writing the prefs file and then starting with keepPrefs:
 * true, since a plain Start deletes that file.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartBuildsTheCatalogueRestoresSettingsAndLoadsTheMenu()
	{
		// pad=2 and muteall=1, written before the start, must come back as PadMode 2 and a paused
		// AudioListener.
		File.WriteAllLines(Path.Combine(Path.GetTempPath(), "policecar-test.prefs"), new[] { "pad=2", "muteall=1" });
		string menu = Game.Start(keepPrefs: true);
		Assert.Equal(30, Config.AllMissions.Count);
		Assert.Equal(2, Config.PadMode);
		Assert.True(AudioListener.pause);
		Assert.Equal("Menu", Engine.Level);
		Assert.Contains("\"1\" style SelectLabel", menu);
	}

	[Fact]
	public void TappingAMissionThenGoShowsTheBriefingAndGoLoadsItsScene()
	{
		Game.Start();
		Assert.Contains("\"Go !\"", Game.Play("click 242 361"));
		string briefing = Game.Play("click 700 100", "wait 4");
		Assert.Contains(": Time <= 24 sec", briefing);
		Assert.Contains("\"Don't touch the cones !\"", briefing);
		Game.Play("click 716 396");
		Assert.Equal("CheckEZ", Engine.Level);
	}

	[Fact]
	public void BackFromTheBriefingGoesToTheMenu()
	{
		Game.Start();
		Game.Play("click 242 361", "click 700 100", "wait 1", "key Escape");
		Assert.Equal("Menu", Engine.Level); // not the mission that was loading
	}

	[Fact]
	public void AMissionIsOpenOnlyWhenOneOfTheFiveBeforeHasAStar()
	{
		Game.Start();
		Assert.Contains("\"Mission Locked\"", Game.Play("click 242 435"));
		// Only mission_5 gets a star, so the five missions before index 8 include its mission
		// while the five before index 9 do not.
		File.WriteAllLines(Path.Combine(Path.GetTempPath(), "policecar-test.prefs"), new[] { "mission_5=1" });
		string menu = Game.Start(keepPrefs: true);
		Assert.Contains("mission/m120", menu); // index 8: index 3 has a star
		Assert.DoesNotContain("mission/m103", menu); // index 9: none of 4..8 has one
	}

	[Fact]
	public void AnOptionIsSavedAndFoundAgainAtTheNextStart()
	{
		Game.Start();
		Assert.Contains("\"Left-Handed Mode\"", Game.Play("click 36 30"));
		Game.Play("click 300 180");
		Assert.True(Config.leftHand);
		// The game is exited before the second start, so the option can only come back from the
		// saved prefs file.
		Engine.Exit();
		Game.Start(keepPrefs: true);
		Assert.True(Config.leftHand);
	}

	[Fact]
	public void EscapeAsksToQuitAndYesQuits()
	{
		Game.Start();
		Assert.Contains("\"Do you want to QUIT ?\"", Game.Play("key Escape"));
		Game.Play("click 320 110");
		Assert.True(Engine.Quitted);
	}
}
