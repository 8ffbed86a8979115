using System;
using UnityEngine;

/// <summary>
/// A glass of the water screen; AnclajeScheduler fills it when it is tapped.
/// </summary>
[System.Serializable]
public class vaso : MonoBehaviour {

	public Sprite lleno;

	public virtual void llenar ()
	{
		GetComponent<SpriteRenderer>().sprite = lleno;
	}
}
