// Tests of the five scripts, each played through the example start as a user types it. The
// stand-ins share static state, so the tests run one at a time and each starts from a clean slate.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The constructor clears the shared static state before each test, and Play runs the input through
/// Example.Run with its console output captured.
/// </summary>
public class ScriptTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one; the screen size is
	/// set by Play instead.
	/// </summary>
	public ScriptTests()
	{
		PlayerPrefs.DeleteAll();
		Feature.COINS = true;
		Feature.FACEBOOK = true;
		FB.IsLoggedIn = false;
		Application.quitRequested = false;
	}

	/// <summary>
	/// Console output is restored in finally even when a script throws; each run starts from
	/// Welcome, because Run loads it first.
	/// </summary>
	private static string Play(string lines)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		// Width 1000 is what the clicks at (960, 30), the corner taps and the pass button rect
		// rely on.
		try { Example.Run(new StringReader("screen 1000 500\n" + lines)); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Each click line runs one frame.
	/// </summary>
	private static string Taps(int count, string at) { return string.Concat(Enumerable.Repeat("click " + at + "\n", count)); }

	// Australia (grade 3) at home to Algeria (grade 4), revealed with the next button, then one more frame.
	private static string Result(string gameType, int scoreLocal, int scoreVisiting, string more)
	{
		return Play("string Local=Australia\nstring Visit=Algeria\nstring game_code=G1\nstring game_type=" + gameType
			+ "\nint ScoreLocal=" + scoreLocal + "\nint ScoreVisit=" + scoreVisiting + "\n" + more + "load Match_Result\nclick 960 30\nframe\n");
	}

	/// <summary>
	/// Boxed ValueTuple, so Assert.Equal compares it with a tuple literal field by field.
	/// </summary>
	private static object Slots()
	{
		return (PlayerPrefs.GetInt("G1_team1_goals"), PlayerPrefs.GetInt("G1_team2_goals"), PlayerPrefs.GetString("G1_winner"));
	}

	[Fact]
	public void FirstLaunchRatesEveryTeamAndGivesTheWelcomeCoinsOnce()
	{
		// cheating is set between Run's own Welcome load and a second one; the checks show it is
		// cleared and the 500 coins are not granted twice.
		Play("int cheating=1\nload Welcome");
		string[] flags = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources/Textures/Teams/Flags"));
		Assert.Equal(32, flags.Length);
		// Indexed by grade, so index 0 goes unused; grade 1 gives 1.05 for each stat.
		float[] multiplier = { 0f, 1.05f, 1f, 0.95f, 0.9f };
		foreach (string flag in flags)
		{
			string team = Path.GetFileNameWithoutExtension(flag);
			int grade = PlayerPrefs.GetInt(team + "_Grade");
			Assert.InRange(grade, 1, 4);
			foreach (string stat in new[] { "_Speed", "_Strong", "_Control" })
				Assert.Equal(multiplier[grade], PlayerPrefs.GetFloat(team + stat));
		}
		Assert.Equal(1, PlayerPrefs.GetInt("isPreferencesPrepared"));
		Assert.Equal(CoinScript.POST_INSTALL_COINS, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("cheating"));
	}

	[Fact]
	public void WelcomeLoginLeadsToLetsStartAndTheMainMenu()
	{
		// The same point (500, 270) is clicked twice, and the output must show Login, then Lets
		// Start, then the Main_Menu load, in that order.
		string output = Play("frame\nclick 500 270\nframe\nclick 500 270");
		int login = output.IndexOf("\"Login to Facebook\"");
		int start = output.IndexOf("\"Lets Start !\"");
		Assert.True(login >= 0 && start > login && output.IndexOf("== Main_Menu") > start);
		Assert.Equal(1, PlayerPrefs.GetInt("registered"));
		Assert.Equal("Main_Menu", Example.sceneName);
	}

	[Fact]
	public void WelcomeSkipsToTheMainMenuWithFacebookOffAndQuitsOnEscape()
	{
		Feature.FACEBOOK = false;
		Assert.DoesNotContain("Login to Facebook", Play("frame"));
		Assert.Equal("Main_Menu", Example.sceneName);
		// Turned back on before the second Play; sceneName stays Welcome, because Frame prints
		// "quit" instead of loading a level.
		Feature.FACEBOOK = true;
		Play("key Escape\nframe");
		Assert.True(Application.quitRequested);
		Assert.Equal("Welcome", Example.sceneName);
	}

	[Theory]
	[InlineData("10 10", "990 10", 11, 1, "Main_Menu")]
	[InlineData("990 10", "10 10", 11, 1, "Main_Menu")]
	[InlineData("10 10", "990 10", 10, 0, "Welcome")]
	public void ElevenTapsInEachTopCornerTurnTheCheatOn(string first, string second, int secondTaps, int cheating, string scene)
	{
		// (10, 10) and (990, 10) lie in the top corners in top-left GUI coordinates; tap order
		// does not matter, and ten taps on the second corner are too few.
		Play(Taps(11, first) + Taps(secondTaps, second));
		Assert.Equal(cheating, PlayerPrefs.GetInt("cheating"));
		Assert.Equal(scene, Example.sceneName);
	}

	[Theory]
	[InlineData(1100, AdSize.IAB_LEADERBOARD, 728, 90)]
	[InlineData(700, AdSize.IAB_BANNER, 468, 60)]
	[InlineData(400, AdSize.BANNER, 320, 50)]
	public void MainMenuBannerTakesTheWidestSlotThatFits(int width, AdSize size, int adWidth, int adHeight)
	{
		// This screen line follows Play's own, so the menu is built at this width: 1100 fits 728,
		// 700 fits 468, 400 fits 320.
		Play("screen " + width + " 500\nload Main_Menu");
		AdMobPlugin plugin = Example.scene[0].GetComponent<AdMobPlugin>();
		Assert.True(plugin.IsVisible());
		Assert.Equal((size, AdVerticalPosition.TOP, AdHorizontalPosition.LEFT), (plugin.size, plugin.verticalPosition, plugin.horizontalPosition));
		Assert.Equal((adWidth, adHeight), (MainMenuAdMobPluginScript.AdWidth, MainMenuAdMobPluginScript.AdHeight));
	}

	[Fact]
	public void BoughtOffAdsStayHiddenAndTheResultShowsAtOnce()
	{
		// Set directly, because the int command refuses hide_ads.
		PlayerPrefs.SetInt("hide_ads", 1);
		Play("load Main_Menu");
		Assert.False(Example.scene[0].GetComponent<AdMobPlugin>().IsVisible());
		// ScoreVisit is unset and reads 0, so 1-0 is a win, and it shows after one frame with no
		// click.
		Assert.Contains("\"You won the match\"", Play("int ScoreLocal=1\nload Match_Result\nframe"));
		Assert.False(Example.scene[0].GetComponent<AdMobPlugin>().IsVisible());
	}

	[Fact]
	public void ResultAdIsACentredRectangleHiddenOnTheUpdateAfterTheReveal()
	{
		Play("load Match_Result\nframe\nclick 960 30");
		AdMobPlugin plugin = Example.scene[0].GetComponent<AdMobPlugin>();
		Assert.Equal((AdSize.IAB_MRECT, AdVerticalPosition.CENTER_VERTICAL, AdHorizontalPosition.CENTER_HORIZONTAL), (plugin.size, plugin.verticalPosition, plugin.horizontalPosition));
		Assert.True(plugin.IsVisible());
		// Runs a frame with no input at all.
		Example.Frame();
		Assert.False(plugin.IsVisible());
	}

	[Theory]
	[InlineData("knockout", 2, 1, 1, "You won the match", "50 90 40", 40)]
	[InlineData("friendly", 2, 1, 1, "You won the match", "0 40 40", 40)]
	[InlineData("knockout", 1, 2, 1, "You lost the match", "50 0 50", -50)]
	[InlineData("knockout", 1, 1, 1, "You won the match in Penalty Shootout 3-2", "50 0 50", -50)]
	[InlineData("league", 1, 1, 0, "The match was a draw", "50 0 50", -50)]
	public void ResultSettlesTheCoinsAndSaysHowTheMatchWent(string gameType, int scoreLocal, int scoreVisiting, int winnerRequired, string message, string feeWonNet, int gained)
	{
		string output = Result(gameType, scoreLocal, scoreVisiting, "int isWinnerRequired=" + winnerRequired + "\n");
		Assert.Contains("\"" + message + "\"", output);
		// The last three labels at x 500 come from the final frame, e.g. knockout win: fee 50, won
		// 90, net 40, and coins end at 540.
		var coinLines = output.Split('\n').Where(l => l.StartsWith("Label (500, ")).TakeLast(3).Select(l => l.Split('"')[1]);
		Assert.Equal(feeWonNet, string.Join(" ", coinLines));
		Assert.Equal(CoinScript.POST_INSTALL_COINS + gained, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void WithCoinsOffTheResultNeitherChargesNorShowsCoins()
	{
		Feature.COINS = false;
		// With coins off, not even the first-launch 500 coins are given.
		Assert.DoesNotContain("Match Fees Paid", Result("knockout", 2, 1, ""));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void KnockoutResultIsWrittenToThePlayersBracketSlot()
	{
		// Australia is team1 here, so goals keep home order; in the second match Algeria is team1,
		// so its 3 goes first.
		Result("knockout", 2, 2, "string G1_team1=Australia\nstring G1_team2=Algeria\n");
		Assert.Equal((2, 2, "Australia"), Slots());
		Result("knockout", 1, 3, "string G1_team1=Algeria\nstring G1_team2=Australia\n");
		Assert.Equal((3, 1, "Algeria"), Slots());
	}

	[Theory]
	[InlineData("league", 0, "")]
	[InlineData("worldcup", 0, "")]
	[InlineData("worldcup", 1, "Algeria")]
	public void LeagueAndWorldCupResultsFindTheSlotThroughASecondLookup(string gameType, int winnerRequired, string winner)
	{
		// G1_team1 holds the key slot_a, whose value is Australia; the winner is written only when
		// one is required.
		Result(gameType, 0, 1, "int isWinnerRequired=" + winnerRequired + "\nstring G1_team1=slot_a\nstring slot_a=Australia\n");
		Assert.Equal((0, 1, winner), Slots());
	}

	[Theory]
	[InlineData("knockout", 1, "Knockout_Menu")]
	[InlineData("league", 1, "League_Menu")]
	[InlineData("worldcup", 1, "World_Cup_Knockout_Menu")]
	[InlineData("worldcup", 0, "World_Cup_League_Menu")]
	[InlineData("friendly", 1, "Main_Menu")]
	public void ResultLeavesForTheMenuOfItsMode(string gameType, int winnerRequired, string menu)
	{
		string setup = "string game_type=" + gameType + "\nint isWinnerRequired=" + winnerRequired + "\nload Match_Result\n";
		// One click only reveals the result and the scene stays; the second click, or Escape
		// without any reveal, leaves.
		Play(setup + "click 960 30");
		Assert.Equal("Match_Result", Example.sceneName);
		Play(setup + "click 960 30\nclick 960 30");
		Assert.Equal(menu, Example.sceneName);
		Play(setup + "key Escape");
		Assert.Equal(menu, Example.sceneName);
	}

	[Fact]
	public void WallPostFollowsTheRevealOnce()
	{
		string match = "string Local=Australia\nstring Visit=Algeria\nint ScoreLocal=2\nint ScoreVisit=1\nload Match_Result\nframe\n";
		// Login has already happened, but no post appears before the reveal.
		Assert.DoesNotContain("FB:", Play(match + "frame"));
		Assert.True(FB.IsLoggedIn);
		// After the reveal, two more frames still give exactly one post.
		string[] posts = Play(match + "click 960 30\nframe\nframe").Split('\n').Where(l => l.StartsWith("FB:")).ToArray();
		Assert.Equal(new[] { "FB: posted on the wall: Match result: Australia 2 - 1 Algeria" }, posts);
	}

	[Fact]
	public void PassButtonSetsTheBallsFlagOnlyForATouchEndingOnIt()
	{
		// Five touch commands give five flag lines: an Ended touch at (930, 70) is inside (880,
		// 20, 100, 100), Began and (10, 70) are not, and two touches count when one ends on the
		// button.
		string output = Play("load Match\ntouch 930 70 Ended\ntouch 930 70 Began\ntouch 930 70 Ended\ntouch 10 70 Ended\ntouch 930 70 Ended 10 70 Moved");
		var flags = output.Split('\n').Where(l => l.StartsWith("ball pressiPhonePassButton = ")).Select(l => l.Substring(29));
		Assert.Equal(new[] { "True", "False", "True", "False", "True" }, flags);
	}
}
