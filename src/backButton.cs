/*
 * Escape quits the application when the shared start.pos is 0; from any other value it resets
 * start.pos and start.npos to 0.
 */
using System;

using UnityEngine;

[Serializable]
public class backButton : MonoBehaviour
{
	public virtual void  Start()
	{
	}

	public virtual void  Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (start.pos == 0)
			{
				Application.Quit();
			}
			else
			{
				start.npos = 0;
				start.pos = 0;
			}
		}
	}

	public virtual void  Main()
	{
	}
}
