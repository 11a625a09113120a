/*
 * Tests start the game against a LocalServer that answers named requests with canned text and
 * records every URL asked. They check the stats ping and its reply, and the pipe-separated
 * cross-promotion list that fills the more-games buttons.
 */
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>
	/// Each line is a name, a store link, an iOS id, a picture, an icon and three text fields; the
	/// first entry is the game's own.
	/// </summary>
	const string List = "rcpolicecar|own|own|own.png|own-icon.png|me|me|me\n"
		+ "g1|http://store/g1|ios1|http://img/g1.png|http://img/g1-icon.png|Play|Game|One\n"
		+ "g2|http://store/g2|ios2|http://img/g2.png|http://img/g2-icon.png|a|b|c\n"
		+ "g3|http://store/g3|ios3|http://img/g3.png|http://img/g3-icon.png|a|b|c\n";

	[Fact]
	public void StatsPingAsksNewThenVisitAndAppliesItsReply()
	{
		using (var server = new LocalServer(new() { ["version.php"] = "3\n4\n" }))
		{
			Game.Start();
			Assert.Contains(server.Asked, u => u.Contains("do=new"));
			Assert.Equal(3, Config.PubProvider);
			Assert.Equal(4, Config.PubHz);
			Engine.Exit();
		}
		using (var server = new LocalServer(new() { ["version.php"] = "x\n" }))
		{
			// Prefs kept from the first start turn the ping into a visit. The reply "x" leaves
			// PubProvider at 3, while PubHz reads 2.
			Game.Start(keepPrefs: true);
			Assert.Contains(server.Asked, u => u.Contains("do=visit"));
			Assert.Equal(3, Config.PubProvider); // restored, the bad reply ignored
			Assert.Equal(2, Config.PubHz);
		}
	}

	[Fact]
	public void CrossPromotionSkipsItsOwnEntryAndFillsMoreGames()
	{
		using var server = new LocalServer(new() { ["IAS.php"] = List, ["http://img/"] = "png" });
		Game.Start();
		string more = Game.Play("click 58 111");
		Assert.Contains("\"\" style PubBT1 tex http://img/g1.png", more);
		Assert.Contains("style PubBT3 tex http://img/g3.png", more);
		Assert.Contains("style PubiconBT tex http://img/g1-icon.png", Game.Play("click 730 430", "wait 0.1"));
		Assert.Equal("Play", Config.ias_line1);
		Game.Play("click 58 111");
		Assert.Contains("* open URL http://store/g2", Game.Play("click 400 240"));
	}

	[Fact]
	public void FewerThanThreeEntriesLeaveMoreGamesEmpty()
	{
		// Cutting at the last "g3|" leaves the own entry and two others.
		using var server = new LocalServer(new() { ["IAS.php"] = List.Substring(0, List.LastIndexOf("g3|")) });
		Game.Start();
		Assert.Contains(server.Asked, u => u.Contains("IAS.php"));
		Assert.Equal(2, IASPerso.allIAS.Count); // read, its own entry skipped
		Assert.Equal("", Config.ias_url1);
		Assert.DoesNotContain(server.Asked, u => u.Contains("img")); // no picture asked for
	}
}
