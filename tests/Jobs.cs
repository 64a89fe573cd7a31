/*
 * Plays the game end to end under xUnit. Each test gets a new Jobs instance, whose constructor
 * points Console output at a private StringWriter and calls Game.Start; that call clears the
 * engine's scenes, prefs, time and quit flag and loads the splash scene. Tests then feed command
 * lines through Game.Command, read status lines with Do, count other printed lines with Lines, and
 * inspect scene objects, the camera and PlayerPrefs directly. The engine, input, time, prefs and
 * Console are all process-wide statics, so the assembly attribute turns off parallel test runs. A
 * test that calls Game.Start again resets the game but not its captured output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the game through the example's command reader, as a person would.
public class Jobs {
	/// <summary>
	/// "wait 4" is 240 frames: main replaces splash after 3 s, leaving about a second of main; the
	/// tap at 500, 300 lies outside both buttons' rects.
	/// </summary>
	const string Start = "wait 4", Tap = "tap 500 300";
	// From the first tap: the first crate is dropped onto the platform, the next where it spawns,
	// beside the platform, and reaches the floor; time is frozen at the end.
	static readonly string[] Round = { Tap, "wait 4.48", Tap, "wait 0.6", "key Space", "wait 2.5" };
	/// <summary>
	/// Collects all console output since construction, so Do and Lines search everything printed in
	/// the test, not just the latest commands.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public Jobs () {
		Console.SetOut (output);
		Game.Start ();
	}

	// Runs the commands and returns the last status line.
	string Do (params string[] commands) {
		foreach (var c in commands) Game.Command (c);
		// Do with no commands gives the latest status line already printed; Last throws if there
		// is none.
		return output.ToString ().Split ('\n').Last (l => l.StartsWith ("scene="));
	}

	int Lines (string start) => output.ToString ().Split ('\n').Count (l => l.StartsWith (start));

	/// <summary>
	/// Spawned copies carry the suffix (Clone) and prefabs are outside the scene, so a name like
	/// level0 is found only as level0(Clone).
	/// </summary>
	static GameObject Object (string name) => Engine.objects.FirstOrDefault (o => o.name == name);

	// From 2 s after the first tap, drops each crate over the platform when it has slid 2 s; the
	// crates stack into a tower.
	string Drops (int crates, params string[] after) =>
		Do (Enumerable.Repeat (new[] { "wait 2.48", Tap }, crates).SelectMany (c => c).Concat (after).ToArray ());

	[Fact]
	public void SplashLoadsMainAfterThreeSeconds () {
		// 180 frames leave splash loaded; 6 more frames reach main.
		Assert.StartsWith ("scene=splash", Do ("wait 3"));
		Assert.StartsWith ("scene=main", Do ("wait 0.1"));
	}

	[Fact]
	public void FirstTouchOrRightButtonStartsTheRound () {
		Assert.Contains ("gamestatus=2 score=- crates=[]", Do (Start, "wait 3"));
		Assert.NotNull (Object ("level0(Clone)"));
		Assert.Contains ("gamestatus=0 score=0", Do (Tap, "wait 0.1"));
		Assert.Null (Object ("tap"));
		Assert.Equal (1, Lines ("animation: getready"));
		// Reloads splash with cleared statics, while output keeps everything printed so far.
		Game.Start ();
		Assert.Contains ("gamestatus=0 score=0", Do (Start, "key Mouse1"));
	}

	[Fact]
	public void CratesSpawnEveryTwoAndAHalfSecondsUntilTheRoundEnds () {
		Assert.Contains ("crates=[]", Do (Start, Tap, "wait 2.4"));
		Assert.Matches (@"crates=\[\([34]\.\d\d,3\.00\)\]", Do ("wait 0.2"));
		Assert.Matches (@"crates=\[\(\S+\) \([34]\.\d\d,3\.00\)\]", Do ("wait 2.5"));
		// Both crates reach the floor in one round, and NextLevel advances once.
		Assert.Contains ("gamestatus=1 score=0 crates=[] camera=0.00 timeScale=0 canvas=True prefs={NextLevel=1}", Do ("key Space", "wait 3", "wait 5"));
	}

	[Fact]
	public void SpaceOrTouchDropsACrateInViewAndOneLeftAloneIsRemoved () {
		// The y of -1.25 follows from the landing rule with the first platform at y -2 and height
		// 0.5: h = (1 + 0.5) / 2 = 0.75, so the crate sits at -2 + 0.75. A crate on a crate adds
		// (1 + 1) / 2 = 1, which gives the -0.25 below.
		Assert.Matches (@"score=1 crates=\[\(\S+,-1\.25\) \([34]\.\d\d,3\.00\)\]", Do (Start, Tap, "wait 4.48", "key Space", "wait 1"));
		Assert.Matches (@"crates=\[\(\S+,-1\.25\) \(-3\.\d\d,3\.00\) \(\S+,3\.00\)\]", Do ("wait 2.3"));
		Assert.Matches (@"crates=\[\(\S+,-1\.25\) \([34]\.\d\d,3\.00\)\]", Do ("wait 0.3"));
		Assert.Matches (@"score=2 crates=\[\(\S+,-1\.25\) \(\S+,-0\.25\) \(\S+,3\.00\)\]", Do ("wait 1.38", Tap, "wait 1"));
	}

	[Fact]
	public void LandingScoresAndATowerRaisesTheCameraWallsAndSpawnPoint () {
		Do (Start, Tap, "wait 2");
		// Each drop is 149 frames of waiting plus the tap's frame, 150 frames or 2.5 s, the same
		// period the spawn test checks.
		Assert.Contains ("score=1", Drops (2));
		Assert.Equal (1, Lines ("sound: cratehit"));
		Assert.NotNull (Object ("crateeffect(Clone)"));
		Assert.Contains ("score=4", Drops (2, "wait 2"));
		Assert.Equal (1.75f, Camera.main.transform.position.y, 2);
		Assert.Equal (1.75f, Object ("followpoint").transform.position.y, 2);
		Assert.Equal (0.75f, Object ("wallL").transform.position.y, 2);
		Assert.Equal (0.75f, Object ("wallR").transform.position.y, 2);
		Assert.Equal (4.75f, Object ("spawn").transform.position.y, 2);
	}

	[Fact]
	public void BackdropGoesUpOnceTheCameraPassesTwelve () {
		Do (Start, Tap, "wait 2");
		Assert.Contains ("camera=11.75", Drops (15));
		Assert.Null (Object ("backdrop(Clone)"));
		Do ("wait 2");
		Assert.Equal (12, Object ("backdrop(Clone)").transform.position.y);
	}

	[Fact]
	public void CrateOnTheFloorEndsTheRound () {
		// The crate that misses the platform scores nothing.
		Assert.Contains ("gamestatus=1 score=1 crates=[(0.03,-1.25)] camera=0.00 timeScale=1 canvas=False", Do (Start, Tap, "wait 4.48", Tap, "wait 0.6", "key Space", "wait 1.5"));
		Assert.Contains ("timeScale=0 canvas=True prefs={Hscore=1,NextLevel=1,levelHS=1}", Do ("wait 1"));
		Assert.Equal ("1 1", Game.Find<floor> ().score.text + " " + Game.Find<floor> ().bestscore.text);
		Assert.NotNull (Object ("floorhit(Clone)"));
		Assert.Equal (1, Lines ("animation: toucheffect(Clone)"));
		Assert.Equal (1, Lines ("interstitial shown"));
	}

	[Fact]
	public void PlayStartsAWaitingRoundOrReloadsTheNextLevel () {
		Do (Start);
		var scene = Object ("main");
		Assert.Contains ("gamestatus=0 score=0", Do ("press play"));
		Assert.Same (scene, Object ("main"));
		Assert.Contains ("canvas=True", Do ("wait 2.5", "key Space", "wait 2.5"));
		Assert.Contains ("scene=main gamestatus=2 score=- crates=[] camera=0.00 timeScale=1 canvas=False prefs={NextLevel=1,NextAdvert=1}", Do ("press play", "wait 3"));
		Assert.NotNull (Object ("level1(Clone)"));
		// Each pass plays one Round and then presses play to load the next level.
		for (int i = 2; i <= 6; i++) Do (Round.Append ("press play").ToArray ());
		Assert.Contains ("NextLevel=6", Do ());
		// After the seventh level's round, NextLevel is back to 0.
		Assert.Contains ("NextLevel=0", Do (Round));
	}

	[Fact]
	public void AddScoresKeepsNamesAndScoresHighestFirstAndCancelClosesTheWindow () {
		Do (Start);
		Do (Round.Concat (new[] { "type ann", "press AddScores", "press play" }).ToArray ());
		Do (Tap, "wait 4.48", Tap, "wait 2.48", Tap, "wait 0.6", "key Space", "wait 2.5", "type bob", "press AddScores");
		// Reads the first two high-score slots: bob's 2 pushed ann's 1 down a place.
		Assert.Equal ("bob 2 ann 1", string.Join (" ", Enumerable.Range (0, 2).Select (i => PlayerPrefs.GetString ("HighScoreName" + i) + " " + PlayerPrefs.GetInt ("HighScore" + i))));
		Do ("press CancelScoreWindow");
		Assert.False (Object ("scoreboard").activeSelf);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheirStorePages () {
		Do (Start, "press rateit", "press moregames");
		// Distinct makes the two presses count only if they open different store pages.
		Assert.Equal (2, output.ToString ().Split ('\n').Where (l => l.StartsWith ("open URL: market://details?id=")).Distinct ().Count ());
	}

	[Fact]
	public void BannerAndInterstitialLoadWhenMainWakes () {
		Do (Start);
		Assert.Equal (1, Lines ("banner loaded"));
		Assert.Equal (1, Lines ("interstitial loaded"));
	}

	[Fact]
	public void MainSignsInAndTheLoginButtonSignsInOnce () {
		Do (Start);
		Assert.Equal (1, Lines ("signed in"));
		// Both taps fall in the login rect, 1080–1180 by 620–720, yet the count rises only once.
		Do ("tap 1130 670", "tap 1130 670");
		Assert.Equal (2, Lines ("signed in"));
		Assert.Null (Object ("login"));
	}

	[Fact]
	public void LeaderboardButtonsReportTheBestScore () {
		Do (Start);
		// 1230, 670 falls in the leader button's rect.
		Do (Round.Append ("tap 1230 670").ToArray ());
		Assert.Equal (1, Lines ("score 1 reported to YOUR_LEADERBOARD_ID"));
		Assert.Equal (1, Lines ("leaderboard shown: YOUR_LEADERBOARD_ID"));
		Do ("press leaderboard", "wait 1");
		Assert.Equal (2, Lines ("score 1 reported to YOUR_LEADERBOARD_ID"));
		Assert.Equal (2, Lines ("leaderboard shown: YOUR_LEADERBOARD_ID"));
		Do ("press showleaderboard");
		Assert.Equal (1, Lines ("score 1 reported to YOUR_SECOND_LEADERBOARD_ID"));
		Assert.Equal (1, Lines ("leaderboard UI shown"));
	}

	[Fact]
	public void EscapeQuits () {
		Do (Start, "key Escape");
		Assert.True (Engine.quit);
		Assert.Equal (1, Lines ("quit"));
	}

	[Fact]
	public void PingpongAndRotatescriptMoveTheirPlatforms () {
		Do (Start);
		Do (Round.Concat (new[] { "press play", "wait 1.3" }).ToArray ());
		// Expected x is a triangle wave of period 2 s between -1 and 1: at Time.time 5.3, t = 1.3
		// and x = -1 + 2 × 0.7 = 0.4.
		float t = Time.time % 2, x = -1 + 2 * (t < 1 ? t : 2 - t);
		Assert.Equal (x, Object ("level1(Clone)").transform.position.x, 3);
		Assert.Equal (-2, Object ("level1(Clone)").transform.position.y, 3);
		Do (Round.Concat (new[] { "press play", "wait 1" }).ToArray ());
		var a = Object ("level2(Clone)").transform.position;
		Do ("wait 1");
		var b = Object ("level2(Clone)").transform.position;
		// level2 starts at (0, -2), one unit from the point (0, -3) set as rotatescript's pos. The
		// test expects that radius kept and 50 degrees turned over the 1 s between readings, with
		// angles measured by Atan2 from straight up.
		Assert.Equal (1, Vector3.Distance (b, new Vector3 (0, -3, 0)), 3);
		Assert.Equal (50, (Math.Atan2 (b.x, b.y + 3) - Math.Atan2 (a.x, a.y + 3)) * 180 / Math.PI, 2);
	}
}
