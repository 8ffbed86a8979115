/*
 * While y scale is at most 0.1, grows x and y by 0.2 per second. The first frame y exceeds 0.1,
 * the GameObject is destroyed; from 0 that takes about half a second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class number : MonoBehaviour {

	public virtual void Start () {
		}

	public virtual void Update () {
		if (transform.localScale.y > 0.1f) 
			Destroy(gameObject);
		else
		{float value = (transform.localScale.x + 0.2f * Time.deltaTime);
		Vector3 scala = transform.localScale;
		scala.x = value;
		(transform.localScale) = scala;
		float valueY = (transform.localScale.y + 0.2f * Time.deltaTime);
		Vector3 scalaY = transform.localScale;
		scalaY.y = valueY;
		(transform.localScale) = scalaY;}}
}
