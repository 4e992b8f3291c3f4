/*
 * When any collider whose name starts with "ob" enters, it plays the camera's "cam" animation and
 * this object's audio. It sets start.pos, start.speed and start.npos to 2, 0 and 2 at once, with
 * no delay.
 */
using System;
using UnityEngine;

[Serializable]
public class killplayer : MonoBehaviour
{
	public Transform cam;

	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.transform.name);
		if (other.gameObject.transform.name.StartsWith("ob"))
		{
			cam.animation.Play("cam");
			audio.Play();
			start.pos = 2;
			start.speed = 0;
			start.npos = 2;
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
