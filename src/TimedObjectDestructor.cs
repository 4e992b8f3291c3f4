/*
 * Destroys its GameObject timeOut seconds after Awake, first detaching children when asked so they
 * survive; DestroyNow is scheduled by its string name.
 */
using System;

using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1f;

	public bool detachChildren;

	public virtual void  Awake()
	{
		Invoke("DestroyNow", this.timeOut);
	}

	public virtual void  DestroyNow()
	{
		if (this.detachChildren)
		{
			this.transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(this.gameObject);
	}

	public virtual void  Main()
	{
	}
}
