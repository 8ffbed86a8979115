/*
 * Grows the popup's x and y scale by 1 per second until y exceeds 1, so from 0 it opens in about a
 * second. setTimer writes "Tiempo:" before the given text, and setPuntuacion does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class popUp : MonoBehaviour {

	public TextMesh timer;

	public virtual void Start () {

		}

	public virtual void Update () {
		// Once y is above 1, every frame returns early and the scale stays fixed.
		if (!(transform.localScale.y <= 1))
			return;
		{float value = (transform.localScale.x + 1 * Time.deltaTime);
		Vector3 scala = transform.localScale;
		scala.x = value;
		(transform.localScale) = scala;
		float valueY = (transform.localScale.y + 1 * Time.deltaTime);
		Vector3 scalaY = transform.localScale;
		scalaY.y = valueY;
		(transform.localScale) = scalaY;}
		}

	public virtual void setPuntuacion (int contador)
	{
	}

	public virtual void setTimer (string str)
	{
		timer.text = "Tiempo:" + str;
	}
}
