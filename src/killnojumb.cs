/*
 * Ends the run when an object named Bip001 enters this trigger while the soldier is not playing
 * jump. As a coroutine, it pushes the player 1 unit back in z over 0.5 seconds and sets start.pos
 * to 2 and start.speed to 0 at once. It then plays the death and die animations and two sounds a
 * quarter second apart, and sets start.npos to 2 half a second after the hit.
 */
using System;

using System.Collections;

using UnityEngine;

[Serializable]
public class killnojumb : MonoBehaviour
{
	public Transform soldier;

	public Transform player;

	public Transform cam;

	public AudioClip hit;

	public AudioClip man;

	public virtual IEnumerator jumpObject( Transform thisTransform,  Vector3 startPos,  Vector3 endPos,  float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	

	public virtual IEnumerator OnTriggerEnter( Collider other)
	{
		Debug.Log(other.gameObject.transform.name);
		// Other colliders are only logged, and a jumping soldier passes through unharmed.
		if ((other.gameObject.transform.name == "Bip001") && (!this.soldier.animation.IsPlaying("jump")))
		{
			this.StartCoroutine(this.jumpObject(this.player, this.player.transform.position, new Vector3(this.player.transform.position.x, this.player.transform.position.y, this.player.transform.position.z - 1), 0.5f));
			start.pos = 2;
			start.speed = 0;
			this.cam.transform.animation.Play("death");
			this.soldier.transform.animation.Play("die");
			this.audio.PlayOneShot(this.hit);
			yield return new WaitForSeconds(0.25f);
			this.audio.PlayOneShot(this.man);
			yield return new WaitForSeconds(0.25f);
			start.npos = 2;
		}
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void  Main()
	{
	}
}
