/*
 * Plays a whole game through scripted input commands ("tap", "swipe", "wait", "back") and checks
 * how the runner behaves: jumping, rolling, changing lanes, dying on traps, collecting coins and
 * placing pictures on walls. Each test builds a fresh game with NewGame. Results are read from the
 * status text that Run returns (through Value), from scene objects, from the shared start object
 * and from the captured output. In these tests start.pos is 1 while a run goes on and 2 after a
 * trap stops it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static DrivingTests;

public class RunnerTests
{
	/// <summary>
	/// Advances one frame at a time until the root passes z or start.pos leaves 1, so a trap that
	/// stops the run ends the loop instead of waiting forever on a root that no longer moves.
	/// </summary>
	static void DriveTo(Game game, float z)
	{
		while (start.pos == 1 && game.root.transform.position.z < z)
		{
			game.Run("wait 1");
		}
	}

	[Fact]
	public void SwipesJumpRollAndChangeLanesWithinBounds()
	{
		var game = NewGame();
		game.Run("tap 500 300");
		start.speed = 10;
		var animation = game.model.GetComponent<Animation>();
		game.Run("swipe 500 300 500 400");
		Assert.True(animation.IsPlaying("jump"));
		game.Run("wait 25");
		Assert.True(animation.IsPlaying("runNoWeap"));
		game.Run("swipe 500 400 500 300");
		Assert.True(animation.IsPlaying("roll1"));
		game.Run("wait 25");
		game.Run("swipe 500 300 500 340");
		Assert.True(animation.IsPlaying("runNoWeap"));
		// Each lane change gets 6 frames to finish. Two right swipes stop at lane 1 with x = 3, so
		// the lane clamps at 1.
		game.Run("swipe 400 300 600 300");
		game.Run("wait 6");
		game.Run("swipe 400 300 600 300");
		var status = game.Run("wait 6");
		Assert.Equal("1", Value(status, "lane"));
		Assert.Equal(3, game.player.transform.position.x, 0.001f);
		// Three left swipes from lane 1 still end at lane -1 with x = -3, so the swipe past the
		// edge is ignored.
		foreach (var i in Enumerable.Range(0, 3))
		{
			game.Run("swipe 600 300 400 300");
			status = game.Run("wait 6");
		}
		Assert.Equal("-1", Value(status, "lane"));
		Assert.Equal(-3, game.player.transform.position.x, 0.001f);
		game.Run("back");
		Assert.Equal("0", Value(game.Run("wait 1"), "lane"));
	}

	[Fact]
	public void TrapsKillUnlessTheRunnerJumpsOrRollsAsTheyNeed()
	{
		var game = NewGame();
		game.Run("tap 500 300");
		DriveTo(game, 50);
		game.Run("swipe 500 300 500 400");
		DriveTo(game, 95);
		game.Run("swipe 500 400 500 300");
		DriveTo(game, 134);
		game.Run("swipe 500 300 500 400");
		DriveTo(game, 150);
		Assert.Equal(1, start.pos);

		// Rolling instead of jumping at the trap near z 52 ends the run, and the runner halts
		// between z 57 and 59.
		game.Run("back");
		game.Run("tap 500 300");
		DriveTo(game, 52);
		game.Run("swipe 500 400 500 300");
		DriveTo(game, 70);
		Assert.Equal(2, start.pos);
		Assert.InRange(game.root.transform.position.z, 57, 59);
		Assert.Equal("Tap To Play", Value(game.Run("wait 1"), "tap"));
		Assert.Equal("Home", Value(game.Run("wait 30"), "tap"));
		Assert.Contains("play hit", output.ToString());
		Assert.Contains("play man", output.ToString());

		game.Run("tap 500 300");
		game.Run("tap 500 300");
		DriveTo(game, 50);
		game.Run("swipe 500 300 500 400");
		DriveTo(game, 90);
		game.Run("swipe 500 300 500 400");
		DriveTo(game, 110);
		// The last knock-back left the runner 1 behind the start object.
		Assert.Equal(2, start.pos);
		Assert.InRange(game.root.transform.position.z, 99, 100.5f);

		// The traps look at the soldier, so a roll must play on it too when the mummy is another model.
		game = NewGame();
		var mummy = new GameObject("mummy");
		Game.Clips(mummy, 0.5f, "jump", "roll1", "runNoWeap");
		game.gesture.mummy = mummy.transform;
		game.Run("tap 500 300");
		DriveTo(game, 50);
		game.Run("swipe 500 300 500 400");
		DriveTo(game, 95);
		game.Run("swipe 500 400 500 300");
		DriveTo(game, 110);
		Assert.Equal(1, start.pos);
	}

	[Fact]
	public void CoinsTurnAndHideWhenTheRunnerReachesThem()
	{
		var game = NewGame();
		// A quaternion y of 0.866 is a 120° turn about the vertical axis after 59 frames.
		var coin = Engine.objects.First(o => o.name == "coin").transform;
		game.Run("wait 59");
		Assert.Equal(0.866f, coin.rotation.y, 0.01f);
		game.Run("tap 500 300");
		// Moving one lane right passes beside the coins, so none are counted. Staying in lane 0
		// collects all 3.
		game.Run("swipe 400 300 600 300");
		DriveTo(game, 45);
		Assert.Equal("0", Value(game.Run("wait 1"), "coins"));

		game = NewGame();
		game.Run("tap 500 300");
		DriveTo(game, 45);
		Assert.Equal("3", Value(game.Run("wait 1"), "coins"));
		Assert.Contains("play coin", output.ToString());
	}

	[Fact]
	public void EachWallGetsOnePicture()
	{
		var game = NewGame();
		// There are 4 pictures before play, and the tap adds one more. Each picture's parent is
		// its wall, at local height 2.3.
		Assert.Equal("4", Value(game.Run("wait 1"), "pictures"));
		var walls = Engine.objects.Where(o => o.name == "wall").ToList();
		Assert.All(walls, w => Assert.Equal(w.transform, w.GetComponent<pictur>().c.parent));
		Assert.All(walls, w => Assert.Equal(2.3f, w.GetComponent<pictur>().c.localPosition.y, 0.001f));
		game.Run("tap 500 300");
		Assert.Equal("5", Value(game.Run("wait 1"), "pictures"));
	}
}
