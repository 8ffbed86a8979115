/*
 * Spawns "cigarro" prefabs while comenzar is true. Each one gets a random x between -0.3 and 0.6,
 * a y of 1.6, and a fall speed between 0.1 and 1.4 that is passed to cigarroMov.setDirection.
 * comenzarMethod turns spawning on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class cigarroScheduler : MonoBehaviour
{
	private float timer;

	private float randomTimer;

	private int randomBicho;

	private GameObject bicho;

	private bool comenzar;

	private int delta;

	public cigarroScheduler()
	{
		comenzar = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(Time.time - timer <= randomTimer) && comenzar)
		{
			timer = Time.time;
			GameObject[] cigarros = GameObject.FindGameObjectsWithTag("cigarros");
			// Counts the tagged cigarettes before the new one exists. Whenever that count is a
			// multiple of 10, zero included, the wait range moves 2 s later; for example, the
			// first spawn gives delta 2 and a next wait of 3–6 s.
			if (cigarros.Length % 10 == 0)
			{
				delta += 2;
			}
			randomTimer = UnityEngine.Random.Range(1f + delta, 4f + delta);
			GameObject cigarro = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("cigarro"));
			Vector3 position = cigarro.transform.position;
			position.x = UnityEngine.Random.Range(-0.3f, 0.6f);
			cigarro.transform.position = position;
			float velocidad = UnityEngine.Random.Range(0.1f, 1.4f);
			Vector3 position2 = cigarro.transform.position;
			position2.y = 1.6f;
			cigarro.transform.position = position2;
			((cigarroMov)cigarro.GetComponent(typeof(cigarroMov))).setDirection(velocidad);
		}
	}

	public virtual void comenzarMethod(bool comenzar)
	{
		this.comenzar = comenzar;
	}

	public virtual void Main()
	{
	}
}
