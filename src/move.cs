/*
 * Moves its object backward along its own z axis at three units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class move : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.back * Time.deltaTime * 3);
	}

	public virtual void Main()
	{
	}
}
