using System;
using UnityEngine;

/// <summary>
/// One bar of the health-progress screen: heartScheduler starts it with the share already passed,
/// and its x scale grows toward that share, never past 1.
/// </summary>
[System.Serializable]
public class progressBar : MonoBehaviour {

	private float objetivo;
	private bool llenando;
	private float velocidad = 0.5f;

	public virtual void Update ()
	{
		if (llenando)
		{
			Vector3 scala = transform.localScale;
			scala.x = Mathf.Min(scala.x + velocidad * Time.deltaTime, Mathf.Min(objetivo, 1));
			transform.localScale = scala;
			if (scala.x >= Mathf.Min(objetivo, 1))
				llenando = false;
		}
	}

	public virtual void startProgress (float valor)
	{
		objetivo = valor;
		llenando = true;
	}
}
