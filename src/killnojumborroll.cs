/*
 * A trigger that kills the player when a collider named Bip001 enters while the soldier is playing
 * neither its "jump" nor its "roll1" animation. It slides the player back, sets the static fields
 * on start, plays the death animations and two sounds, and then sets start.npos.
 */
using System;
using UnityEngine;

[Serializable]
public class killnojumborroll : MonoBehaviour
{
	public Transform soldier;

	public Transform player;

	public Transform cam;

	public AudioClip hit;

	public AudioClip man;

	/// <summary>
	/// Moves the transform at a steady rate over time seconds. With time 0.5 the rate is 2, so the
	/// move ends after about 0.5 seconds. The last step can push i past 1, but Vector3.Lerp clamps
	/// it, so the move stops exactly at endPos.
	/// </summary>
	public virtual System.Collections.IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so the waits below work.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.transform.name);
		if (other.gameObject.transform.name == "Bip001")
		{
			if (!soldier.animation.IsPlaying("jump"))
			{
				if (!soldier.animation.IsPlaying("roll1"))
				{
					StartCoroutine(jumpObject(player, player.transform.position, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 1f), 0.5f));
					start.pos = 2;
					start.speed = 0;
					cam.transform.animation.Play("death");
					soldier.transform.animation.Play("die");
					audio.PlayOneShot(hit);
					yield return new WaitForSeconds(0.25f);
					audio.PlayOneShot(man);
					yield return new WaitForSeconds(0.25f);
					// This runs only after both waits, half a second after the hit.
					start.npos = 2;
				}
			}
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
