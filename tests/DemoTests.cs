/*
 * Checks the demo parts of the scene: effect copies made by GUI clicks and their timed removal,
 * the soldier's state changes and shots, and the sequence player's clip order. Each test builds a
 * fresh Game through NewGame and reads status keys with Value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static DrivingTests;

public class DemoTests
{
	[Fact]
	public void EffectButtonsMakeCopiesThatGoAfterTheirTime()
	{
		var game = NewGame();
		game.Run("click 80 60");
		game.Run("click 80 60");
		game.Run("click 560 60");
		game.Run("click 10 10");
		game.Run("click 470 60");
		var status = game.Run("click 600 60");
		Assert.Equal("4", Value(status, "effects"));
		Assert.All(Game.Copies("Type"), o => Assert.Equal(new Vector3(0, 0, 0), o.transform.position));
		// Two seconds are 120 frames at 1/60 s, so the timed copies must outlast 115 frames and be
		// gone by 125.
		Assert.Equal("4", Value(game.Run("wait 115"), "effects"));
		Assert.Equal("2", Value(game.Run("wait 10"), "effects"));
		// The template spark keeps Type06 as its parent, so only a detached spark from a copy
		// matches.
		Assert.Single(Engine.objects, o => o.name == "spark" && o.transform.parent == null);
		Assert.Equal("2", Value(game.Run("wait 300"), "effects"));
		Assert.Equal("0", Value(game.Run("wait 30"), "effects"));
	}

	[Fact]
	public void SoldierChangesStatesAsItsScriptSaysAndFiresOnEachShot()
	{
		var game = NewGame();
		// Allowed next states from each state; each list holds its own state, so staying put is
		// always allowed.
		var next = new Dictionary<int, int[]> { [0] = new[] { 0, 1, 2, 3 }, [1] = new[] { 0, 1 }, [2] = new[] { 0, 2 }, [3] = new[] { 3, 4, 5 }, [4] = new[] { 0, 4 }, [5] = new[] { 0, 5 } };
		var seen = new HashSet<int>();
		var muzzle = game.soldier.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/gunHolder/weapon/Muzzle");
		int state = game.soldier.state, shots = 0;
		for (int i = 0; i < 4800; i++)
		{
			var z = game.soldier.transform.position.z;
			var status = game.Run("wait 1");
			Assert.Contains(game.soldier.state, next[state]);
			// Entering state 4 or 5 must add exactly one shot that frame, a SniperFire for 4 and a
			// TripleFire for 5, placed at the muzzle.
			var entered = state != game.soldier.state && game.soldier.state >= 4;
			Assert.Equal(entered ? shots + 1 : shots, int.Parse(Value(status, "shots")));
			if (entered)
			{
				Assert.Equal(muzzle.position, Game.Copies(game.soldier.state == 4 ? "SniperFire" : "TripleFire").Last().transform.position);
			}
			state = game.soldier.state;
			shots = int.Parse(Value(status, "shots"));
			seen.Add(state);
			// States 0 to 2 move the soldier 0.1 along z per frame; the others hold it still.
			Assert.Equal(state <= 2 ? 0.1f : 0, game.soldier.transform.position.z - z, 0.001f);
		}
		Assert.Equal(6, seen.Count);
	}

	[Fact]
	public void SequencePlaysEachClipForItsLengthInTurn()
	{
		var game = NewGame();
		// Clips last 1, 1.5 and 0.5 s, i.e. 60, 90 and 30 frames; 270 frames cover idle, walk,
		// wave, idle, walk, and the ranges allow a frame or two of slack.
		var playing = Enumerable.Range(0, 270).Select(i => Value(game.Run("wait 1"), "sequence")).ToList();
		Assert.Equal(new[] { "idle", "walk", "wave", "idle", "walk" }, playing.Where((p, i) => i == 0 || p != playing[i - 1]));
		Assert.InRange(playing.IndexOf("wave") - playing.IndexOf("walk"), 89, 92);
		Assert.InRange(playing.LastIndexOf("wave") - playing.IndexOf("wave"), 28, 31);
	}
}
