/*
 * Spins the object about its vertical axis once a random start delay has passed. Once deboAtraer
 * is called, it stops spinning, resets its rotation and moves toward the object named "ninja" by a
 * fixed 0.06 units each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Moneda : MonoBehaviour
{
	private float angulo;
	private float timer;
	public float delay;
	public Animator animation;
	public float random;
	public Transform target;
	public bool deboMoverB;

	public virtual void Start ()
	{
		// With int arguments Range excludes the maximum, so the delay is a whole 0, 1 or 2 seconds
		// stored as a float.
		random = UnityEngine.Random.Range(0,3);
		timer = Time.time;
	}

	public virtual void Update ()
	{
		// The angle grows by 200 degrees per second; spinning ends for good when deboMoverB is
		// set.
		if (((Time.time - timer) > random) && !deboMoverB)
		{angulo += (200 * Time.deltaTime);
		(transform.rotation) = (Quaternion.Euler(0, angulo, 0));
		}
		if (deboMoverB)
			(transform.position) = (Vector3.MoveTowards(transform.position, target.position, 0.06f));
	}

	public virtual void deboAtraer ()
	{
		deboMoverB = true;
		target = (GameObject.Find("ninja").transform);
		// Vuelvo a la posición que tenia.
		int value = 0;
		Quaternion rotation = Quaternion.Euler(0, value, 0);
		(transform.rotation) = (rotation);
	}
}
