/*
 * Counts the shown percentage up at 33 per second until it reaches the target set through
 * increment, or 100.
 */
using System;
using UnityEngine;

[Serializable]
public class percentajeNumber : MonoBehaviour
{
	public TextMesh totalText;
	private float value;
	private float total;

	public virtual void Start ()
	{

	}
	
	public virtual void Update ()
	{
		// Total may pass the target by up to one frame's step before stopping.
		if (!(total>=value) && total < 100){

			total += Time.deltaTime * 33;
			totalText.text = "" + Mathf.Round(total)+"%";
		}
	}

	public virtual void increment (float value)
	{
		// Takes a 0-1 fraction, so 0.77 sets a target of 77.
		this.value = value * 100;
	}
}
