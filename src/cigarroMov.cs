/*
 * Drives one falling cigarette: it moves down at the speed given by setDirection, flips between
 * two sprites and drops "gusano" prefabs behind it. When it enters a trigger it stops, and the
 * checkFuego coroutines started from Update step a fire through three stages and an explosion,
 * then ask the scene's game2Scheduler for a popup. Leaving the trigger before the explosion
 * resumes the fall and removes the fire.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cigarroMov : MonoBehaviour
{
	private float despY;

	private bool enableMovement;

	public AudioSource audioJs;

	public SpriteRenderer spRenderer;

	public Sprite sprite1;

	public Sprite sprite2;

	private int tipo;

	private float timer;

	private float timerGusano;

	private bool enableAnimation;

	private bool enableGusano;

	private float desp;

	private float random_min;

	private float random_max;

	private bool comenzarFuego;

	private GameObject fuegoAnim;

	private bool colliderEnabled;

	private game2Scheduler game2SchedulerJS;

	private int tipoFuego;

	private float timerFuego;

	public cigarroMov()
	{
		enableMovement = true;
		enableAnimation = true;
		enableGusano = true;
		colliderEnabled = true;
	}

	public virtual void Start()
	{
		// Needs an object named gameScheduler that carries a game2Scheduler, which is used here to
		// raise the popup.
		game2SchedulerJS = (game2Scheduler)GameObject.Find("gameScheduler").GetComponent(typeof(game2Scheduler));
	}

	public virtual void Update()
	{
		if (enableMovement)
		{
			Vector3 position = transform.position;
			position.y = transform.position.y - despY * Time.deltaTime;
			transform.position = position;
		}
		if (enableAnimation)
		{
			animation();
		}
		if (enableGusano)
		{
			dejarGusanos();
		}
		// A new coroutine starts every frame. Each stage bumps tipoFuego, so a stage spawns its
		// prefab once, and only the coroutine that reaches stage 4 waits 1 s before the popup.
		StartCoroutine(checkFuego());
		// Fire can only run at or below y 0.3; higher up, any started or existing fire is cleared.
		if (!(transform.position.y <= 0.3f) && (fuegoAnim != null || comenzarFuego))
		{
			comenzarFuego = false;
			UnityEngine.Object.Destroy(fuegoAnim);
		}
	}

	public virtual IEnumerator checkFuego()
	{
		if (comenzarFuego)
		{
			// Fire stages are timed from timerFuego, set on contact: start at 0 s, middle after 2
			// s, end after 4 s, explosion after 6 s. Each stage replaces the one before it.
			if (tipoFuego == 0 && !(Time.time - timerFuego < 0f))
			{
				fuegoAnim = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("fuegoIni"));
				tipoFuego = 1;
			}
			else if (tipoFuego == 1 && !(Time.time - timerFuego <= 2f))
			{
				UnityEngine.Object.Destroy(fuegoAnim);
				fuegoAnim = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("fuegoMedio"));
				tipoFuego = 2;
			}
			else if (tipoFuego == 2 && !(Time.time - timerFuego <= 4f))
			{
				UnityEngine.Object.Destroy(fuegoAnim);
				fuegoAnim = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("fuegoEnd"));
				tipoFuego = 3;
			}
			else if (tipoFuego == 3 && !(Time.time - timerFuego <= 6f))
			{
				tipoFuego = 4;
				UnityEngine.Object.Destroy(fuegoAnim);
				fuegoAnim = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("fuegoExplotion"));
				// With this off, OnTriggerExit no longer cancels the fire, so the explosion stays.
				colliderEnabled = false;
				yield return new WaitForSeconds(1);
				game2SchedulerJS.crearPopUp();
			}
			// Runs every frame while burning: it puts the fire on the cigarette, shifts it 1.38 in
			// x and parents it so it follows the cigarette.
			fuegoAnim.transform.position = transform.position;
			Vector3 localPosition = fuegoAnim.transform.localPosition;
			localPosition.x = fuegoAnim.transform.localPosition.x + 1.38f;
			fuegoAnim.transform.localPosition = localPosition;
			fuegoAnim.transform.parent = transform;
		}
	}

	public virtual void dejarGusanos()
	{
		// The limit is drawn again between 0.2 and 0.69 s on every frame, so gaps fall in that
		// range and lean toward the short end.
		if (!(Time.time - timerGusano <= UnityEngine.Random.Range(random_min, random_max)))
		{
			timerGusano = Time.time;
			GameObject gusano = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("gusano"));
			gusano.transform.position = transform.position;
		}
	}

	public virtual void animation()
	{
		if (tipo == 0)
		{
			spRenderer.sprite = sprite1;
			// The frame length shrinks as speed grows: at desp 0.2 it is 0.05 × (0.1 + 5) = 0.255
			// s, and at 1.4 it is about 0.041 s.
			if (!(Time.time - timer <= 0.05f * (0.1f + 1 / desp)))
			{
				timer = Time.time;
				tipo = 1;
			}
		}
		else
		{
			spRenderer.sprite = sprite2;
			if (!(Time.time - timer <= 0.05f * (0.1f + 1 / desp)))
			{
				timer = Time.time;
				tipo = 0;
			}
		}
	}

	public virtual void setDirection(float despY)
	{
		this.despY = despY;
		desp = despY;
		// Keeps the animation speed at 0.2 or more, so 1/desp is at most 5; the movement speed
		// despY is not clamped.
		if (!(desp >= 0.2f))
		{
			desp = 0.2f;
		}
		random_min = 0.2f;
		random_max = 0.69f;
	}

	public virtual void changeSprite()
	{
		enableAnimation = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log("entra colision con" + other.name);
		enableMovement = false;
		enableAnimation = false;
		tipoFuego = 0;
		timerFuego = Time.time;
		comenzarFuego = true;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (colliderEnabled)
		{
			Debug.Log("sale colision con" + other.name);
			enableMovement = true;
			enableAnimation = true;
			comenzarFuego = false;
			UnityEngine.Object.Destroy(fuegoAnim);
		}
	}

	public virtual void Main()
	{
	}
}
