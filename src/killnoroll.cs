/*
 * The same kill trigger as the jump-and-roll version, but a jump gives no protection. Only a
 * playing "roll1" animation lets Bip001 pass safely. On a hit it slides the player back, sets
 * start.pos and start.speed, plays the death animations and two timed sounds, and then sets
 * start.npos.
 */
using System;
using UnityEngine;

[Serializable]
public class killnoroll : MonoBehaviour
{
	public Transform soldier;

	public Transform player;

	public Transform cam;

	public AudioClip hit;

	public AudioClip man;

	/// <summary>
	/// The move takes a fixed time whatever the distance; Lerp clamps the final overshoot to
	/// endPos.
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

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.transform.name);
		if (other.gameObject.transform.name == "Bip001")
		{
			// A jump does not count here, so jumping into this obstacle still kills the player.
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
				// This is set last, half a second after the hit, once both sounds have started.
				start.npos = 2;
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
