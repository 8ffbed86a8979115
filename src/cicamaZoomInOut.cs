using System;
using UnityEngine;

/// <summary>
/// Pulses the object's x and y scale between roughly 0.09 and 0.11 at delta units per second.
/// </summary>
[Serializable]
public class cicamaZoomInOut : MonoBehaviour
{
	private int tipo;

	private float delta;

	public cicamaZoomInOut()
	{
		// At 0.01 per second one swing from 0.09 to 0.11 takes about 2 s.
		delta = 0.01f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (tipo == 0)
		{
			float num = transform.localScale.x + delta * Time.deltaTime;
			Vector3 localScale = transform.localScale;
			float num2;
			localScale.x = (num2 = num);
			transform.localScale = localScale;
			float num3 = transform.localScale.y + delta * Time.deltaTime;
			Vector3 localScale2 = transform.localScale;
			float num4;
			localScale2.y = (num4 = num3);
			transform.localScale = localScale2;
			// Growing ends once y passes 0.11; only y is tested, so x drifts with it but does not
			// decide the switch.
			if (!(transform.localScale.y <= 0.11f))
			{
				tipo = 1;
			}
		}
		else
		{
			float num5 = transform.localScale.x - delta * Time.deltaTime;
			Vector3 localScale3 = transform.localScale;
			float num6;
			localScale3.x = (num6 = num5);
			transform.localScale = localScale3;
			float num7 = transform.localScale.y - delta * Time.deltaTime;
			Vector3 localScale4 = transform.localScale;
			float num8;
			localScale4.y = (num8 = num7);
			transform.localScale = localScale4;
			// Shrinking ends once y drops below 0.09.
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
