/*
 * Spins the object about the world Y axis at 120 degrees per second, set in Start over any
 * inspector value, but only while its z position is positive.
 */
using System;

using UnityEngine;

[Serializable]
public class coinrotation : MonoBehaviour
{
	public float rotSpeed;

	public virtual void  Start()
	{
		this.rotSpeed = 120;
	}

	public virtual void  Update()
	{
		if (this.transform.position.z > 0)
		{
			this.transform.Rotate(0, this.rotSpeed * Time.deltaTime, 0, Space.World);
		}
	}

	public virtual void  Main()
	{
	}
}
