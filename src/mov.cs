/*
 * Eases the object toward the first touch while it is held or dragged.
 */
using System;
using UnityEngine;

[System.Serializable]
public class mov : MonoBehaviour
{
	public Camera cam;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (Input.touchCount > 0)
		{Touch toque = Input.GetTouch(0);
			if ((toque.phase == TouchPhase.Stationary) || (toque.phase == TouchPhase.Moved))
			{Vector3 v = cam.ScreenToWorldPoint(new Vector3(toque.position.x, toque.position.y, 10));
				(transform.position) = (Vector3.Lerp(transform.position, v, Time.deltaTime));
			}
		}
		}
}
