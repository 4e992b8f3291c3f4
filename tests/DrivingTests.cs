/*
 * Drives the car part of the scene through Game.Run and checks the menu, speed, steering, crash
 * and record, the back key, obstacles, terrain and the fps label. NewGame points PlayerPrefs at a
 * temporary file and captures console output, so tests can read which clips played and what was
 * opened. Parallel runs are off because Game, Engine, Input, Time and PlayerPrefs keep their state
 * in static fields that every test shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
	public static StringWriter output;

	// A new scene with its prefs in a temporary file and the printed lines kept.
	public static Game NewGame(string prefs = null)
	{
		// A new temporary file is empty, so every key reads its default.
		PlayerPrefs.path = prefs ?? Path.GetTempFileName();
		output = new StringWriter();
		Console.SetOut(output);
		return new Game();
	}

	// The driving game without the runner, whom the traps would kill at z 60.
	static Game NewDrive(string prefs = null)
	{
		var game = NewGame(prefs);
		// An inactive player and its children, including the Bip001 collider, drop out of every
		// frame's updates and trigger checks.
		game.player.active = false;
		return game;
	}

	public static string Value(string status, string key)
	{
		// Takes a quoted value or a run of non-spaces and strips the quotes: score="12" gives 12,
		// a missing key gives an empty string. Only the first match counts, so score relies on
		// coming before highscore in Status.
		return Regex.Match(status, key + "=(\"[^\"]*\"|\\S+)").Groups[1].Value.Trim('"');
	}

	public static string PlayUntilCrash(Game game)
	{
		game.Run("tap 600 300");
		game.Run("tilt 0.1");
		// Ten frames at a time while pos is 1, at most 2000 frames.
		for (int i = 0; i < 200 && start.pos == 1; i++)
		{
			game.Run("wait 10");
		}
		return game.Run("wait 1");
	}

	[Fact]
	public void MenuStartsPlayOnLowTapAndOpensStoreOnHighTap()
	{
		var game = NewDrive();
		var status = game.Run("wait 1");
		Assert.Equal("Tap To Play", Value(status, "tap"));
		Assert.Equal("HighScore : 0", Value(status, "highscore"));
		// A tap this low leaves the menu at pos 0 and prints an open line; the tap at 853 starts
		// the drive.
		Assert.Equal("0", Value(game.Run("tap 300 1000"), "pos"));
		Assert.Contains("open market://details?id=com.example.drivinggame.one", output.ToString());
		Assert.Equal("1", Value(game.Run("tap 300 853"), "pos"));
	}

	[Fact]
	public void DrivingAcceleratesBrakesCoastsAndSteers()
	{
		var game = NewDrive();
		game.Run("tap 100 300");
		Assert.Equal(30, start.speed);
		// 42 frames of holding raise speed from 30 to 35, and coasting brings it back to 30 over
		// 24 frames; changing the script's rates breaks these numbers.
		game.Run("hold 600 300 40");
		Assert.Equal(35, start.speed);
		game.Run("wait 12");
		Assert.Equal(32, start.speed);
		game.Run("wait 12");
		Assert.Equal(30, start.speed);
		start.speed = 99.5f;
		game.Run("hold 600 300 10");
		Assert.Equal(100, start.speed);
		var z = game.root.transform.position.z;
		// 32 frames of braking from 100 cover between 37 and 40 units of root z.
		game.Run("hold 100 300 30");
		Assert.Equal(30, start.speed);
		Assert.InRange(game.root.transform.position.z - z, 37, 40);
		game.Run("tilt 0.1");
		var status = game.Run("wait 60");
		Assert.Equal(3.8f, game.car.transform.position.x, 0.05f);
		Assert.Equal(((int)game.root.transform.position.z).ToString(), Value(status, "score"));
		game.Run("tilt 0.5");
		game.Run("wait 60");
		// 9.5 matches the outermost obstacle lane, and the car is still driving at pos 1.
		Assert.Equal(9.5f, game.car.transform.position.x, 0.05f);
		Assert.Equal(1, start.pos);
	}

	[Fact]
	public void CrashShowsScoreAndSavesOnlyABeatenRecord()
	{
		var prefs = Path.GetTempFileName();
		var game = NewDrive(prefs);
		var status = PlayUntilCrash(game);
		Assert.Contains("play crash", output.ToString());
		var score = int.Parse(Value(status, "score"));
		Assert.True(score > 5);
		Assert.Equal(" score : " + score, Value(status, "highscore"));
		Assert.Equal("Home", Value(status, "tap"));
		Assert.Equal("true", Value(status, "record"));
		// The record lands in the prefs file as one Ghs line equal to the crash score.
		Assert.Equal("Ghs=" + score, File.ReadAllText(prefs).Trim());
		Assert.Equal("2", Value(game.Run("tap 300 1000"), "pos"));
		Assert.Contains("open market://details?id=com.example.drivinggame.two", output.ToString());
		Assert.Equal("Tap To Play", Value(game.Run("tap 300 300"), "tap"));

		game = NewDrive(prefs);
		Assert.Equal("HighScore : " + score, Value(game.Run("wait 1"), "highscore"));
		// Writes to the same file the second game reads, since PlayerPrefs.path is static.
		PlayerPrefs.SetInt("Ghs", 100000);
		status = PlayUntilCrash(game);
		Assert.Equal("false", Value(status, "record"));
		Assert.Equal(100000, PlayerPrefs.GetInt("Ghs", 0));
	}

	[Fact]
	public void BackKeyReturnsToMenuThenQuits()
	{
		var game = NewDrive();
		game.Run("tap 300 300");
		game.Run("back");
		Assert.Equal("Tap To Play", Value(game.Run("wait 1"), "tap"));
		PlayUntilCrash(game);
		game.Run("back");
		Assert.Equal("Tap To Play", Value(game.Run("wait 1"), "tap"));
		Assert.True(Application.isPlaying);
		// A third back press, now from the menu, ends the main loop.
		game.Run("back");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void ObstaclesComeInRowsOfTwoOrThreeAndGo()
	{
		var game = NewDrive();
		game.Run("tap 300 300");
		Assert.InRange(int.Parse(Value(game.Run("wait 1"), "obstacles")), 6, 9);
		var copies = Game.Copies("ob");
		// Obstacle copies sit in four lanes at x ±3.5 and ±9.5 and between z 219 and 400.
		Assert.All(copies, o => Assert.Contains(o.transform.position.x, new[] { -9.5f, -3.5f, 3.5f, 9.5f }));
		Assert.All(copies, o => Assert.InRange(o.transform.position.z, 219, 400));
		var slider = copies.First(o => o.GetComponent<move>() != null).transform;
		var z = slider.position.z;
		game.Run("wait 60");
		// A sliding copy moves 3 units in 60 frames.
		Assert.Equal(z + 3, slider.position.z, 0.01f);
		game.Run("hold 600 300 1200");
		Assert.InRange(Game.Copies("ob").Count(o => o.transform.position.z > game.car.transform.position.z), 1, 12);
		Assert.All(Game.Copies("ob").Where(o => o.GetComponent<killob>() != null), o => Assert.True(o.transform.position.z + 30 >= game.car.transform.position.z));
		game.Run("back");
		game.Run("wait 1");
		Assert.DoesNotContain(Game.Copies("ob"), o => o.GetComponent<killob>() != null);
	}

	[Fact]
	public void TerrainKeepsOneSegmentAheadAndClearsOnMenu()
	{
		var game = NewDrive();
		game.Run("tap 300 300");
		var templates = Enumerable.Range(1, 4).Select(i => Engine.objects.First(o => o.name == "Terrain" + i)).ToList();
		// terrainPick below 10 shows Terrain1, below 20 Terrain4, below 30 Terrain3, otherwise
		// Terrain2.
		var shown = templates[start.terrainPick < 10 ? 0 : start.terrainPick < 20 ? 3 : start.terrainPick < 30 ? 2 : 1];
		Assert.Equal(new[] { shown }, templates.Where(o => o.active));
		Assert.Equal(new[] { 200f }, Game.Copies(shown.name).Select(o => o.transform.position.z));
		start.speed = 100;
		// At speed 100 one-frame holds are repeated until root z reaches 411 or 100 tries pass.
		for (int i = 0; i < 100 && game.root.transform.position.z < 411; i++)
		{
			game.Run("hold 600 300 1");
		}
		Assert.Equal(new[] { 400f, 600f }, Game.Copies("Terrain").Select(o => o.transform.position.z));
		game.Run("back");
		Assert.Equal("0", Value(game.Run("wait 1"), "segments"));
	}

	[Fact]
	public void FpsLabelShowsTheAverageOverHalfASecond()
	{
		var game = NewDrive();
		// The constructor already ran one frame, so 29 more make 30 and the label still reads 0;
		// two more frames give 60.
		Assert.Equal("0", Value(game.Run("wait 29"), "fps"));
		Assert.Equal(60, float.Parse(Value(game.Run("wait 2"), "fps")), 0.01f);
	}
}
