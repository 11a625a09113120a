// Test helper: each test starts the game afresh through the host, with its own saved settings.
using Example;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test shares one prefs file and the process-wide HTTP_PROXY, which is why test
/// parallelization is turned off for the assembly.
/// </summary>
public static class Game
{
	public const string NoServer = "http://127.0.0.1:9"; // nothing listens there: no request leaves this machine
	[System.Runtime.CompilerServices.ModuleInitializer] // before any test and its listener
	internal static void NoRequestLeaves() { Environment.SetEnvironmentVariable("HTTP_PROXY", NoServer); }

	public static string Start(bool keepPrefs = false, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		// The path is fixed, so a test that writes this file before Start with keepPrefs set has
		// the game read those settings.
		string file = Path.Combine(Path.GetTempPath(), "policecar-test.prefs");
		// File.Delete does not throw when the file is absent, so the first run needs no check.
		if (!keepPrefs) File.Delete(file);
		Host.Start(file, platform);
		return Host.Output();
	}

	/// <summary>
	/// Each command's output is kept, in the order given.
	/// </summary>
	public static string Play(params string[] lines) { return string.Concat(lines.Select(Host.Do)); }

	/// <summary>From the menu: the mission at that index through Menu.launchMission, briefing, Go; intro skipped.</summary>
	public static string Mission(int index, bool skipIntro = true)
	{
		((Menu)GameObject.Find("Camera").GetComponent(typeof(Menu))).launchMission(index);
		// The wait lets the briefing show; the click is on Go.
		string run = Play("wait 4", "click 716 396");
		// The wait covers the step after the intro, which MissionFlowTests puts at about 1.2 s.
		return skipIntro ? run + Play("key Escape", "wait 1.5") : run;
	}

	public static T Find<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}
