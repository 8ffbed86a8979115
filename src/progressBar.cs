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
			scala.x = Mathf.Min(scala.x + velocidad * Time.deltaTime, objetivo);
			transform.localScale = scala;
			if (scala.x >= objetivo)
				llenando = false;
		}
	}

	public virtual void startProgress (float valor)
	{
		objetivo = Mathf.Min(valor, 1);
		llenando = true;
	}
}
