/*
 * Runs a tap-driven driving game as a frame-by-frame state machine in Update, keyed on the static
 * pos and npos values. pos picks the phase (0 menu reset, 1 driving, 2 results), while npos makes
 * each phase's setup run once and then marks that the phase is waiting for input. Touches on the
 * right half of the screen speed the car up and touches on the left slow it down. Device tilt
 * steers the car sideways, forward travel gives the score, and a higher score is saved to
 * PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class start : MonoBehaviour
{
	[System.NonSerialized]
	public static int pos;
	[System.NonSerialized]
	public static int terrainPick;
	[System.NonSerialized]
	public static int npos;
	public TextMesh tap;
	[System.NonSerialized]
	public static float speed;
	public TextMesh score;
	public TextMesh highscore;
	public TextMesh nhs;
	public TextMesh rate;
	public Transform dac;
	public Transform ac;
	public float hs;
	public float xRotation;
	public Transform a;
	public Transform car;
	public Transform plane;
	public Transform cam;
	public bool taps;
	/// <summary>
	/// Coroutine that moves a transform from startPos to endPos over time seconds; the last step
	/// can push i past 1, but Vector3.Lerp clamps it, so the transform ends exactly on endPos.
	/// </summary>
	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Start()
	{
		npos = 0;
		pos = 0;
	}

	public virtual void Update()
	{
		// One-time menu reset: npos becomes 20, so this block does not run again until pos and
		// npos are both set back to 0.
		if (pos == 0 && npos == 0)
		{
			a.active = false;
			cam.animation.Stop();
			this.audio.volume = 0.4f;
			terrainPick = UnityEngine.Random.Range(0, 40);
			taps = false;
			npos = 20;
			plane.transform.localPosition = new Vector3(0, 0.1879857f, 1.380944f);
			cam.transform.localPosition = new Vector3(0, 16, -12);
			this.transform.position = new Vector3(0, 0, 5);
			highscore.text = "HighScore : " + PlayerPrefs.GetInt("Ghs", 0);
			tap.text = "Tap To Play";
			score.active = false;
			nhs.active = false;
			a.active = false;
			ac.active = false;
			dac.active = false;
			speed = 35;
		}
		Touch touch;
		if (Input.touchCount > 0 && npos == 20)
		{
			touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				// Screen y is counted from the bottom, so this accepts taps in the lower
				// two-thirds; for example, with a height of 1920 the cutoff is 1280. Taps above it
				// open a store page instead.
				if (touch.position.y <= Screen.height * 2 / 3)
				{
					npos = 1;
					pos = 1;
				}
				else
				{
					Application.OpenURL("market://details?id=com.example.drivinggame.one");
				}
			}
		}
		Touch driveTouch;
		if (pos == 1)
		{
			if (npos == 1)
			{
				score.active = true;
				ac.active = true;
				dac.active = true;
				plane.transform.animation.Play("up");
				npos = 3;
			}
			// While the accelerator is not held, speed drifts down by 0.25 per frame until it is
			// no longer above 30.
			if (!taps && speed > 30)
			{
				speed = speed - 0.25f;
			}
			if (Input.touchCount > 0)
			{
				driveTouch = Input.touches[0];
				if (driveTouch.position.x > Screen.width / 2)
				{
					if (driveTouch.phase == TouchPhase.Stationary || driveTouch.phase == TouchPhase.Moved)
					{
						a.active = true;
						taps = true;
						// Speed moves in steps of 0.125, so accelerating stops at exactly 100.
						if (speed < 100)
						{
							speed = speed + 0.125f;
						}
					}
					if (driveTouch.phase == TouchPhase.Ended)
					{
						a.active = false;
						taps = false;
					}
				}
				else
				{
					if (driveTouch.phase == TouchPhase.Stationary || driveTouch.phase == TouchPhase.Moved)
					{
						taps = false;
						// Braking can dip just below 25; for example, 26 becomes 24.5. Releasing
						// the brake snaps speed back to 30.
						if (speed > 25)
						{
							speed = speed - 1.5f;
						}
					}
					if (driveTouch.phase == TouchPhase.Ended)
					{
						speed = 30;
					}
				}
			}
			// Tilt is rounded to hundredths and clamped to ±0.25, so the target x is at most ±9.5;
			// the car eases 10% of the way there each frame.
			xRotation = Mathf.Round(-Input.acceleration.x * 100) / 100;
			if (xRotation > 0.25f)
			{
				xRotation = 0.25f;
			}
			else
			{
				if (xRotation < -0.25f)
				{
					xRotation = -0.25f;
				}
			}
			car.transform.position = Vector3.Lerp(car.transform.position, new Vector3(xRotation * -38, car.transform.position.y, car.transform.position.z), 0.1f);
			this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
			score.text = UnityBuiltins.parseInt(this.transform.position.z).ToString();
			hs = UnityBuiltins.parseInt(this.transform.position.z);
		}
		Touch homeTouch;
		if (pos == 2)
		{
			// Results setup runs once; npos 11 then waits for a tap to go home.
			if (npos == 2)
			{
				score.active = false;
				a.active = false;
				this.transform.position = new Vector3(0, 0, 5);
				this.audio.volume = 0.2f;
				ac.active = false;
				dac.active = false;
				plane.transform.animation.Play("down");
				highscore.text = " score : " + hs;
				if (PlayerPrefs.GetInt("Ghs", 0) < hs)
				{
					Debug.Log("sdfsd");
					nhs.active = true;
					PlayerPrefs.SetInt("Ghs", (int)hs);
				}
				tap.text = "Home";
				npos = 11;
			}
			if (Input.touchCount > 0 && npos == 11)
			{
				homeTouch = Input.touches[0];
				if (homeTouch.phase == TouchPhase.Began)
				{
					if (homeTouch.position.y <= Screen.height * 2 / 3)
					{
						npos = 0;
						pos = 0;
					}
					else
					{
						Application.OpenURL("market://details?id=com.example.drivinggame.two");
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
