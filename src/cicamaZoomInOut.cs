/*
 * Makes the object pulse: each frame Update grows or shrinks its local x and y scale by delta per
 * second, and turns around when y rises above 0.11 or drops below 0.09.
 */
using System;
using UnityEngine;

[Serializable]
public class cicamaZoomInOut : MonoBehaviour
{
	private int tipo;

	private float delta;

	public cicamaZoomInOut()
	{
		delta = 0.01f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (tipo == 0)
		{
			Vector3 localScale = transform.localScale;
			// The step is scaled by Time.deltaTime, so at 0.01 per second one swing from 0.09 to
			// 0.11 takes about 2 seconds at any frame rate.
			localScale.x = transform.localScale.x + delta * Time.deltaTime;
			transform.localScale = localScale;
			Vector3 localScale2 = transform.localScale;
			localScale2.y = transform.localScale.y + delta * Time.deltaTime;
			transform.localScale = localScale2;
			if (!(transform.localScale.y <= 0.11f))
			{
				tipo = 1;
			}
		}
		else
		{
			Vector3 localScale3 = transform.localScale;
			localScale3.x = transform.localScale.x - delta * Time.deltaTime;
			transform.localScale = localScale3;
			Vector3 localScale4 = transform.localScale;
			localScale4.y = transform.localScale.y - delta * Time.deltaTime;
			transform.localScale = localScale4;
			if (!(transform.localScale.y >= 0.09f))
			{
				tipo = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
