/*
 * Holds six texture slots set in the inspector. Its own empty methods never read them.
 */
using System;
using UnityEngine;

[Serializable]
public class texture : MonoBehaviour
{
	public Texture mat1;

	public Texture mat2;

	public Texture mat3;

	public Texture mat4;

	public Texture mat5;

	public Texture mat6;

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
