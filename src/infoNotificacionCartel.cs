using System;
using UnityEngine;

/// <summary>
/// Has no behaviour of its own; Start and Update do nothing.
/// </summary>
[System.Serializable]
public class infoNotificacionCartel : MonoBehaviour {

	public infoNotificacionCartel()
	{
	}

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
