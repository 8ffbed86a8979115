/*
 * Start stores 1 under PlayerPrefs "inicio" and loads the mainMenu scene right away.
 */
using System;
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{

	public virtual void Start ()
	{
		PlayerPrefs.SetInt("inicio", 1);
				Application.LoadLevel("mainMenu");
	}

	public virtual void Update ()
	{

	}
}
