/*
 * On start, an object with positive z spawns one of five prefabs at random. It parents the copy to
 * itself with a fixed local position, rotation and scale.
 */
using System;
using UnityEngine;

[Serializable]
public class pictur : MonoBehaviour
{
	public Transform p1;

	public Transform p2;

	public Transform p4;

	public Transform p3;

	public Transform p5;

	public Transform c;

	public int i = 1;

	public virtual void Start()
	{
		// Setting i to 0 in the inspector turns off spawning.
		if (i != 0)
		{
			// Objects at z 0 or below get no picture.
			if (!(transform.position.z <= 0))
			{
				// Range with ints excludes 100, so k runs from 0 to 99. Each prefab gets a 20
				// percent band, in the order p1, p5, p2, p3, p4. For example, k 45 picks p2. The
				// last test is always true, so c is always set.
				int k = UnityEngine.Random.Range(0, 100);
				if (k < 20)
				{
					c = (Transform)Instantiate(p1, new Vector3(0, 0, 0), Quaternion.identity);
				}
				else
				{
					if (k < 40)
					{
						c = (Transform)Instantiate(p5, new Vector3(0, 0, 0), Quaternion.identity);
					}
					else
					{
						if (k < 60)
						{
							c = (Transform)Instantiate(p2, new Vector3(0, 0, 0), Quaternion.identity);
						}
						else
						{
							if (k < 80)
							{
								c = (Transform)Instantiate(p3, new Vector3(0, 0, 0), Quaternion.identity);
							}
							else
							{
								if (k < 100)
								{
									c = (Transform)Instantiate(p4, new Vector3(0, 0, 0), Quaternion.identity);
								}
							}
						}
					}
				}
				c.parent = transform;
				// Local values apply because c is now a child of this object.
				c.transform.localPosition = new Vector3(0, 2.3f, -0.35f);
				c.transform.localRotation = Quaternion.Euler(0, 180, 0);
				c.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				i = 0;
			}
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
