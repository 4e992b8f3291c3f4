using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class killplayer : MonoBehaviour
{
	public Transform cam;

	public virtual void OnTriggerEnter(Collider o)
	{
		Debug.Log(RuntimeServices.op_Addition(string.Empty, o.gameObject.transform.name));
		// Any collider whose name starts with "ob" kills at once, with no jump or roll check and
		// no delay.
		if (o.gameObject.transform.name.StartsWith("ob"))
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
