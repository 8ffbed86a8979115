/*
 * Shows seven assigned objects one after another when the scene starts: Start launches a coroutine
 * that activates each in turn and waits `time` seconds between them, so with the default 0.1 s the
 * seventh appears about 0.6 s after the first.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cartelScheduler : MonoBehaviour
{
	public GameObject fireWorks1;

	public GameObject fireWorks2;

	public GameObject fireWorks3;

	public GameObject fireWorks4;

	public GameObject fireWorks5;

	public GameObject fireWorks6;

	public GameObject fireWorks7;

	public float time;

	public cartelScheduler()
	{
		// Default spacing; since the field is public and serialized, a value set in the Inspector
		// replaces it.
		time = 0.1f;
	}

	public virtual void Start()
	{
		StartCoroutine(instanciarFireWorks());
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator instanciarFireWorks()
	{
		fireWorks1.active = true;
		yield return new WaitForSeconds(time);
		fireWorks2.active = true;
		yield return new WaitForSeconds(time);
		fireWorks3.active = true;
		yield return new WaitForSeconds(time);
		fireWorks4.active = true;
		yield return new WaitForSeconds(time);
		fireWorks5.active = true;
		yield return new WaitForSeconds(time);
		fireWorks6.active = true;
		yield return new WaitForSeconds(time);
		fireWorks7.active = true;
		yield return new WaitForSeconds(time);
	}

	public virtual void Main()
	{
	}
}
