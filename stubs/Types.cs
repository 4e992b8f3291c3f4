// A plain stand-in for the Unity engine, not the engine itself: math, input, time, animation,
// sound and the other services that the scripts call, with no speaker, store or browser behind them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
		}

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			var s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f < 0 ? -1 : 1;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum Space
	{
		World
	}

	// Set by the example each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount => touches.Length;

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed size in this stub, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width => 720;
		public static int height => 1280;
	}

	public static class Application
	{
		public static bool isPlaying = true;

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it.
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			// Prints and stops the main loop; Unity's Application.isPlaying cannot be set, and
			// Quit does nothing in the editor.
			isPlaying = false;
		}
	}

	// Kept as key=value lines in a file.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Load().TryGetValue(key, out var v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			var all = Load();
			all[key] = value;
			File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Writes to standard output with a "log " prefix instead of Unity's console.
			Console.WriteLine("log " + message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);

		public static int seed { set => generator = new System.Random(value); }

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public enum WrapMode
	{
		Once,
		Loop
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		public bool playing;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string queued;

		public AnimationState this[string name] => states[name];

		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { clip = clip };
		}

		public void Play(string name)
		{
			Stop();
			states[name].playing = true;
		}

		public void CrossFade(string name)
		{
			// Switches at once with no blend, unlike Unity, which fades over 0.3 s by default.
			Play(name);
		}

		public void CrossFadeQueued(string name)
		{
			if (states.Values.Any(s => s.playing))
			{
				queued = name;
			}
			else
			{
				Play(name);
			}
		}

		public void Stop()
		{
			foreach (var s in states.Values)
			{
				s.playing = false;
				s.time = 0;
			}
			queued = null;
		}

		public bool IsPlaying(string name) => states[name].playing;

		internal void Advance(float deltaTime)
		{
			foreach (var s in states.Values.Where(s => s.playing).ToList())
			{
				s.time += deltaTime * s.speed;
				if (s.time > s.clip.length && s.clip.wrapMode == WrapMode.Loop)
				{
					s.time -= s.clip.length;
				}
				else if (s.time > s.clip.length)
				{
					s.playing = false;
					if (queued != null)
					{
						Play(queued);
					}
				}
			}
		}

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, speed = p.Value.speed, time = p.Value.time, playing = p.Value.playing });
			return copy;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			// Prints the clip's name instead of making sound.
			Console.WriteLine("play " + clip.name);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
	}

	// A box of this size around its object's position.
	public class Collider : Component
	{
		public Vector3 size;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// Draws nothing; a button is pressed in the frame where the example's click falls inside it.
	public static class GUI
	{
		public static Vector2? click;
		static Vector2 group;

		public static void BeginGroup(Rect position)
		{
			group = new Vector2(position.x, position.y);
		}

		public static void EndGroup()
		{
			group = new Vector2(0, 0);
		}

		public static void Box(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			var p = click.GetValueOrDefault() - group;
			return click != null && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height;
		}
	}

	// The project ships no art: each path gives a blank placeholder prefab named after it.
	public static class Resources
	{
		static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			if (!loaded.ContainsKey(path))
			{
				loaded[path] = new GameObject(path) { prefab = true };
			}
			return loaded[path];
		}
	}
}
