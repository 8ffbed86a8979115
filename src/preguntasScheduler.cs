/*
 * Runs a question and answer screen. Tapping a "preg" object hides the question list, shows the
 * popUpAnswer panel and the answer object matched by exact name. The back button and Escape close
 * an open answer and restore the list; with none open, they leave for mainMenu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class preguntasScheduler : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;
	public GameObject answer1;
	public GameObject answer2;
	public GameObject answer3;
	public GameObject answer4;
	public GameObject answer5;
	public GameObject answer6;
	public GameObject answer7;
	public GameObject answer8;
	public GameObject answer9;
	public GameObject answer10;
	public GameObject answer11;
	public GameObject answer12;
	public GameObject answer13;
	public GameObject answer14;
	public GameObject answer15;
	public GameObject answer16;
	public GameObject answer17;
	/// <summary>
	/// Holds the last chosen answer; it stays set after closing, so the checks also test
	/// answer.active.
	/// </summary>
	private GameObject answer;
	public GameObject popUpAnswer;
	public GameObject pregs;

	public virtual void Start () {}

	public virtual void Update () {

		detectarBoton();
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Escape closes an open answer first. Only with none showing does it leave, storing
			// backfromApp, which the on-screen back button does not store.
			if (answer != null && answer.active)
			{
				answer.active = false;
				popUpAnswer.active = false;
				pregs.active = true;
			}
			else
			{
				PlayerPrefs.SetInt("backfromApp",1);
				Application.LoadLevel("mainMenu");
			}
		}
	}

	public virtual void detectarBoton ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject != null){
				Debug.Log("name"+(hit.transform.gameObject).name); 
				string name = (hit.transform.gameObject).name;
	
				// The "preg" test comes first, so a name containing both "preg" and "back" opens a
				// question. A name such as preg5 selects answer5; names not listed in the switch
				// leave answer as it was.
				if(name.Contains("preg"))
				{
					popUpAnswer.active = true;
					pregs.active = false;
					string key = name;
					switch (key)
					{
					case "preg1":
						answer = answer1;
						break;
					case "preg2":
						answer = answer2;
						break;
					case "preg3":
						answer = answer3;
						break;
					case "preg4":
						answer = answer4;
						break;
					case "preg5":
						answer = answer5;
						break;
					case "preg6":
						answer = answer6;
						break;
					case "preg7":
						answer = answer7;
						break;
					case "preg8":
						answer = answer8;
						break;
					case "preg9":
						answer = answer9;
						break;
					case "preg10":
						answer = answer10;
						break;
					case "preg11":
						answer = answer11;
						break;
					case "preg12":
						answer = answer12;
						break;
					case "preg13":
						answer = answer13;
						break;
					case "preg14":
						answer = answer14;
						break;
					case "preg15":
						answer = answer15;
						break;
					case "preg16":
						answer = answer16;
						break;
					case "preg17":
						answer = answer17;
						break;
					}
					answer.active = true;
					}	
				else if(name.Contains("back"))
				{
					// Same close-or-leave rule as Escape, without storing backfromApp.
					if (answer!= null && answer.active)
					{
						answer.active = false;
						popUpAnswer.active = false;
						pregs.active = true;
					}
					else
					{
						Application.LoadLevel("mainMenu");
					}
				}
				else
				{
					// Any other hit closes the answer, if one was chosen; answer starts null.
					if (answer != null)
						answer.active = false;
					popUpAnswer.active = false;
					pregs.active = true;
				}
			}
	}
	}
}
