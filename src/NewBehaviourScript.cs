/*
 * Empty component: its constructor, Start and Update do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour
{

	public NewBehaviourScript()
	{
	}

	public virtual void Start ()
	{
	
	}
	
	public virtual void Update ()
	{
	
	}
}
