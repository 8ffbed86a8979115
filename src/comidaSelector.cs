/*
 * Handles the meal picker. Escape sets backfromApp to 1 and returns to mainMenu. A click on an
 * object tagged comida within 100 units saves its name as tipoComida, hides the three meal objects
 * and shows selector, inferior and spriteTele.
 */
using System;
using UnityEngine;

[Serializable]
public class comidaSelector : MonoBehaviour
{
	private RaycastHit hit;

	private Ray ray;

	public GameObject desayuno;

	public GameObject almuerzo;

	public GameObject cena;

	public GameObject selector;

	public GameObject inferior;

	public GameObject spriteTele;

	public comidaSelector()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PlayerPrefs.SetInt("backfromApp", 1);
			Application.LoadLevel("mainMenu");
		}
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject != null && hit.transform.tag == "comida")
			{
				PlayerPrefs.SetString("tipoComida", hit.transform.gameObject.name);
				desayuno.active = false;
				cena.active = false;
				almuerzo.active = false;
				selector.active = true;
				Debug.Log(hit.transform.gameObject.name);
				inferior.active = true;
				spriteTele.active = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
