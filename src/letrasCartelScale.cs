/*
 * Makes a sign letter pulse: after a random 0-1 second delay it grows and shrinks its x and y
 * scale at 0.05 per second. tipo 0 means growing and 1 means shrinking.
 */
using System;
using UnityEngine;

[Serializable]
public class letrasCartelScale : MonoBehaviour
{
	private int tipo;
	private float timer;
	private float random;
	private float delta;
	
	public letrasCartelScale()
	{
		delta = 0.05f;
	}

	public virtual void Start ()
	{
		random = UnityEngine.Random.Range(0f,1f);
		timer = Time.time;
	}

	public virtual void Update ()
	{
		if (((Time.time - timer) > random))
		{if (tipo == 0)
			{float value = (transform.localScale.x + delta * Time.deltaTime);
			Vector3 scala = transform.localScale;
			scala.x = value;
			(transform.localScale) = scala;
			float valueY = (transform.localScale.y + delta * Time.deltaTime);
			Vector3 scalaY = transform.localScale;
			scalaY.y = valueY;
			(transform.localScale) = scalaY;
			// The direction flips only after crossing 1.03 or 0.97; from a scale of 1, growing to
			// 1.03 takes 0.03/0.05 = 0.6 seconds.
			if (transform.localScale.y > 1.03f)
				tipo = 1;
			}
			else
			{float value = (transform.localScale.x - delta * Time.deltaTime);
			Vector3 scala = transform.localScale;
			scala.x = value;
			(transform.localScale) = scala;
			float valueY = (transform.localScale.y - delta * Time.deltaTime);
			Vector3 scalaY = transform.localScale;
			scalaY.y = valueY;
			(transform.localScale) = scalaY;
			// Shrinking goes on until y drops below 0.97, then growth resumes.
			if (transform.localScale.y < 0.97f)
				tipo = 0;
			}
		}
	}
}
