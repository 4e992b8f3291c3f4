/*
 * Builds a whole scene in code and drives it from text commands. The constructor resets the engine
 * and seeds the random generator with 7. It then creates the objects and components the scripts
 * expect, sets their public fields (several by reflection, looking up fields named like Terrain1
 * or Obstacle1), and runs one frame. Run turns a command into calls to Frame, each of which hands
 * that frame's touches to Input, advances the engine by 1/60 s, then clears keys and the GUI
 * click. Status reads the start script's static fields, the text meshes and counts of cloned
 * objects into one key=value line, which the tests parse by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Unity's part: the game scene built in code, frames of 1/60 s, and touches, tilt, keys and
// clicks from typed commands.
public class Game
{
	/// <summary>
	/// Public so tests can reach the scene's objects; all are set once by the constructor.
	/// </summary>
	public GameObject root;
	public GameObject car;
	public TextMesh tap;
	public TextMesh score;
	public TextMesh highscore;
	public TextMesh nhs;
	public TextMesh fpsLabel;
	public gesturedetection2 gesture;
	public GameObject player;
	public GameObject model;
	public MS_AssaultBehavior soldier;
	public MS_AnimSequencePlayer sequence;
	GameObject cam;

	public Game()
	{
		// Clears what an earlier Game in the same process left behind, since the tests build
		// several. The fixed seed makes every Random.Range draw repeat from run to run.
		Engine.Reset();
		UnityEngine.Random.seed = 7;
		// Children made at local 0 under this root start at world z 5 and keep their offset from
		// it as the root moves.
		root = Make("start", null, 0, 0, 5);
		// The engine sends Start and Update to an object's behaviours in the order they were
		// added, so on root this script runs before obstacle, TerrainSpawner, backButton, fps and
		// the gesture script added below.
		var game = root.AddComponent<start>();
		var obstacles = root.AddComponent<obstacle>();
		var spawner = root.AddComponent<TerrainSpawner>();
		root.AddComponent<backButton>();
		var counter = root.AddComponent<fps>();
		Sound(root, "music");
		car = Make("car", root, 0, 0, 0);
		car.AddComponent<Collider>().size = new Vector3(3, 3, 6);
		Sound(car, "crash");
		var plane = Make("plane", root, 0, 0, 0);
		Clips(plane, 1, "up", "down");
		cam = Make("cam", root, 0, 0, 0);
		Clips(cam, 1, "death", "cam");
		car.AddComponent<killplayer>().cam = cam.transform;
		// Root is live, so AddComponent already sent Awake to this script before these fields are
		// set; Start, which arrives in the first Frame, is the first message that sees them.
		game.car = car.transform;
		game.plane = plane.transform;
		game.cam = cam.transform;
		game.a = Make("a", root, 0, 0, 0).transform;
		game.ac = Make("ac", root, 0, 0, 0).transform;
		game.dac = Make("dac", root, 0, 0, 0).transform;
		game.tap = tap = Text("tap");
		game.score = score = Text("score");
		game.highscore = highscore = Text("highscore");
		game.nhs = nhs = Text("nhs");
		game.rate = Text("rate");
		counter.FpsLabel = fpsLabel = Text("FpsLabel");
		gesture = root.AddComponent<gesturedetection2>();
		player = Make("player", root, 0, 0, 0);
		player.AddComponent<Rigidbody>();
		model = Make("model", player, 0, 0, 0);
		Clips(model, 0.34f, "jump");
		Clips(model, 0.5f, "roll1");
		Clips(model, 1, "runNoWeap", "die");
		Make("Bip001", model, 0, 1, 0).AddComponent<Collider>().size = new Vector3(1, 2, 1);
		gesture.player = player.transform;
		gesture.mummy = gesture.soldier = model.transform;
		// prefab keeps these out of frames until copied; the copies, named like picture1(Clone),
		// are what Status counts as pictures.
		var pictures = Enumerable.Range(1, 5).Select(i => new GameObject("picture" + i) { prefab = true }.transform).ToList();
		for (int i = 1; i <= 4; i++)
		{
			// Templates are not prefabs and have no parent, so their scripts wake as they are
			// added and take part in frames and triggers; their copies count as segments.
			var terrain = Make("Terrain" + i, null, 0, 0, 0);
			terrain.AddComponent<killerrain>().player = car.transform;
			// Traps sit at local z 60, 100 and 140 inside each segment.
			Trap<killnojumb>(terrain, 60);
			Trap<killnoroll>(terrain, 100);
			Trap<killnojumborroll>(terrain, 140);
			// Three coins per segment, at z 26, 30 and 34, one unit up.
			for (int z = 26; z <= 34; z += 4)
			{
				var coin = Make("coin", terrain, 0, 1, z);
				coin.AddComponent<coinpick>();
				coin.AddComponent<coinrotation>();
				coin.AddComponent<Renderer>();
				coin.AddComponent<Collider>().size = new Vector3(1, 1, 1);
				Sound(coin, "coin");
			}
			var wall = Make("wall", terrain, -6, 0, 20).AddComponent<pictur>();
			wall.p1 = pictures[0];
			wall.p2 = pictures[1];
			wall.p3 = pictures[2];
			wall.p4 = pictures[3];
			wall.p5 = pictures[4];
			// GetField gives null when TerrainSpawner has no public field of that name, and
			// SetValue on it then throws NullReferenceException.
			typeof(TerrainSpawner).GetField("Terrain" + i).SetValue(spawner, terrain.transform);
		}
		for (int i = 1; i <= 12; i++)
		{
			// AddComponent does not wake scripts on a prefab; they wake only in copies made by
			// Instantiate. Odd numbers get killob and even ones move, so ob1, ob3 … ob11 kill and
			// ob2 … ob12 slide.
			var ob = new GameObject("ob" + i) { prefab = true };
			ob.AddComponent<Collider>().size = new Vector3(4, 6, 4);
			if (i % 2 == 1)
			{
				ob.AddComponent<killob>().player = car.transform;
			}
			else
			{
				ob.AddComponent<move>();
			}
			typeof(obstacle).GetField("Obstacle" + i).SetValue(obstacles, ob.transform);
		}
		var menu = Make("effects", null, 0, 0, 0).AddComponent<EffectMenu>();
		for (int i = 1; i <= 6; i++)
		{
			// Type01 to Type03 get Operate; Type04 to Type06 get a two-second
			// TimedObjectDestructor, and only Type06 detaches its children.
			var effect = new GameObject("Type0" + i) { prefab = true };
			typeof(EffectMenu).GetField("Type0" + i).SetValue(menu, effect.transform);
			if (i <= 3)
			{
				effect.AddComponent<Operate>();
				continue;
			}
			var timed = effect.AddComponent<TimedObjectDestructor>();
			timed.timeOut = 2;
			timed.detachChildren = i == 6;
		}
		// Gives Type06 a child, so a copy of it has something to detach when its timer ends.
		Make("spark", menu.Type06.gameObject, 0, 1, 0);
		soldier = Make("soldier", null, 30, 0, 0).AddComponent<MS_AssaultBehavior>();
		Clips(soldier.gameObject, 0.6f, "run");
		Clips(soldier.gameObject, 0.8666667f, "roll");
		Clips(soldier.gameObject, 0.93333334f, "jump");
		Clips(soldier.gameObject, 1, "aim");
		Clips(soldier.gameObject, 0.33333334f, "singleShot");
		Clips(soldier.gameObject, 0.4f, "multiShot");
		var bone = soldier.gameObject;
		// Eleven bones, each 0.1 above its parent, so Muzzle starts at (30, 1.1, 0) and can be
		// reached by Transform.Find with this same path.
		foreach (var name in "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/gunHolder/weapon/Muzzle".Split('/'))
		{
			bone = Make(name, bone, 0, 0.1f, 0);
		}
		sequence = Make("sequence", null, -30, 0, 0).AddComponent<MS_AnimSequencePlayer>();
		Clips(sequence.gameObject, 1, "idle");
		Clips(sequence.gameObject, 1.5f, "walk");
		Clips(sequence.gameObject, 0.5f, "wave");
		// Looping clips: the player itself moves on once a clip's length has passed.
		sequence.anims = new[] { "idle", "walk", "wave" }.Select(n => sequence.animation[n].clip).ToArray();
		foreach (var clip in sequence.anims)
		{
			clip.wrapMode = WrapMode.Loop;
		}
		// The scene's first frame runs before any input, as when Unity loads it.
		Frame();
	}

	// A trap across the runner's three lanes; its script kills unless the runner jumps or rolls as it needs.
	void Trap<T>(GameObject terrain, float z) where T : MonoBehaviour, new()
	{
		var trap = Make("trap", terrain, 0, 1, z);
		trap.AddComponent<Collider>().size = new Vector3(10, 4, 2);
		trap.AddComponent<AudioSource>();
		// dynamic lets one method set the same-named fields on three unrelated script types; a T
		// lacking one of them fails at run time with a binder exception, not at compile time.
		dynamic kill = trap.AddComponent<T>();
		// Reads model, player and cam, so Trap must be called after the constructor has made them,
		// as the terrain loop is.
		kill.soldier = model.transform;
		kill.player = player.transform;
		kill.cam = cam.transform;
		kill.hit = new AudioClip { name = "hit" };
		kill.man = new AudioClip { name = "man" };
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		var o = new GameObject(name);
		// The parent is set before localPosition, because setting the parent keeps world position;
		// the other order would turn (x, y, z) into a world position instead of an offset from the
		// parent.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	public static void Clips(GameObject o, float length, params string[] names)
	{
		// Reuses an existing Animation, so repeated calls with different lengths add clips to one
		// component; a name given twice replaces its earlier clip.
		var animation = o.GetComponent<Animation>() ?? o.AddComponent<Animation>();
		foreach (var name in names)
		{
			animation.AddClip(new AnimationClip { name = name, length = length }, name);
		}
	}

	static void Sound(GameObject o, string clip)
	{
		// Each call adds another AudioSource; GetComponent finds only the first one.
		o.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
	}

	TextMesh Text(string name)
	{
		return Make(name, root, 0, 0, 0).AddComponent<TextMesh>();
	}

	// Runs one command and gives the status line, or an error line for a command it does not know.
	public string Run(string line)
	{
		// Runs of spaces yield no empty words, so "wait  5" still has one argument.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// An argument that is not a number becomes NaN, which makes the switch key empty and falls
		// to the error line.
		var n = words.Skip(1).Select(w => float.TryParse(w, out var f) ? f : float.NaN).ToArray();
		// The key is the verb and the argument count, e.g. "hold 600 300 40" gives "hold/3"; an
		// empty line gives "/0", which also hits the default.
		switch (n.Any(float.IsNaN) ? "" : words.FirstOrDefault() + "/" + n.Length)
		{
			case "wait/1":
				// Counts up to n[0], so "wait 2.5" runs three frames, and 0 or a negative count
				// runs none.
				for (int i = 0; i < n[0]; i++)
				{
					Frame();
				}
				break;
			case "tap/2":
				Frame(Touch(TouchPhase.Began, n[0], n[1]));
				Frame(Touch(TouchPhase.Ended, n[0], n[1]));
				break;
			case "hold/3":
				Frame(Touch(TouchPhase.Began, n[0], n[1]));
				// Began, n[2] Stationary frames, then Ended: "hold 600 300 40" takes 42 frames.
				for (int i = 0; i < n[2]; i++)
				{
					Frame(Touch(TouchPhase.Stationary, n[0], n[1]));
				}
				Frame(Touch(TouchPhase.Ended, n[0], n[1]));
				break;
			case "swipe/4":
				Frame(Touch(TouchPhase.Began, n[0], n[1]));
				Frame(Touch(TouchPhase.Moved, n[2], n[3]));
				Frame(Touch(TouchPhase.Ended, n[2], n[3]));
				break;
			case "tilt/1":
				// No frame runs; the tilt stays until the next tilt command or Engine.Reset.
				Input.acceleration = new Vector3(n[0], 0, 0);
				break;
			case "back/0":
				Input.keys.Add(KeyCode.Escape);
				Frame();
				break;
			case "click/2":
				GUI.click = new Vector2(n[0], n[1]);
				Frame();
				break;
			default:
				return "error: not a command: " + line;
		}
		return Status();
	}

	static Touch Touch(TouchPhase phase, float x, float y)
	{
		return new Touch { phase = phase, position = new Vector2(x, y) };
	}

	static void Frame(params Touch[] touches)
	{
		// With no arguments params gives an empty array, so a plain frame has no touches rather
		// than the last frame's.
		Input.touches = touches;
		Engine.Step(1 / 60f);
		// Cleared after the step so a key or click is seen in one frame only.
		Input.keys.Clear();
		GUI.click = null;
	}

	public string Status()
	{
		// sequence prints empty when no clip of the player is playing, since the null name
		// interpolates to nothing.
		return $"pos={start.pos} npos={start.npos} speed={start.speed} z={root.transform.position.z} score=\"{score.text}\" highscore=\"{highscore.text}\" tap=\"{tap.text}\" record={nhs.active.ToString().ToLower()} carx={car.transform.position.x} obstacles={Copies("ob").Count} segments={Copies("Terrain").Count} fps=\"{fpsLabel.text}\" lane={gesture.lanePosition} playerx={player.transform.position.x} coins={Engine.objects.Count(o => o.GetComponent<coinpick>() != null && !o.renderer.enabled)} pictures={Copies("picture").Count} effects={Copies("Type").Count} assault={soldier.state} shots={Copies("SniperFire").Count + Copies("TripleFire").Count} sequence={sequence.anims.FirstOrDefault(c => sequence.animation.IsPlaying(c.name))?.name}";
	}

	// The copies alive of the objects whose names start with prefix.
	public static List<GameObject> Copies(string prefix)
	{
		// Instantiate adds "(Clone)" only to the top object of a copy, so templates, prefabs and
		// children of copies are not counted.
		return Engine.objects.Where(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)")).ToList();
	}
}
