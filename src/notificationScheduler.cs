/*
 * Handles taps on a notification settings screen by raycasting from the main camera and branching
 * on the hit object's name. Depending on the name, a tap loads a setup scene, asks components on
 * this same GameObject to recreate or cancel notifications through SendMessage, or fills the info
 * panel from PlayerPrefs. The cartel banner is hidden by Update more than 2 seconds after
 * mustReturn and timeReturn are set. Escape stores backfromApp and returns to mainMenu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class notificationScheduler : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public string previousLevel;
	public GameObject cartel;
	public TextMesh cartelMesh;
	private bool mustReturn;
	private float timeReturn;
	public GameObject cartelInfo;
	public TextMesh cartelInfoText;
	public TextMesh cartelInfoTituloText;

	public notificationScheduler()
	{
		previousLevel = "mainMenu";
	}

	public virtual void Start ()
	{

	}
	
	public virtual void Update ()
	{
		// Hides the confirmation banner once more than 2 seconds have passed since it was shown.
		if(mustReturn && ((Time.time - timeReturn) > 2)) {
			cartel.active = false;
			mustReturn = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape)) {
			PlayerPrefs.SetInt("backfromApp",1);
			Application.LoadLevel("mainMenu");
		}

		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject != null){
				string name = (hit.transform.gameObject).name;
				Debug.Log("name "+name); 
				// Scene and action buttons respond only while neither panel is showing. The
				// okAceptMsj and info checks further down run whatever the panel state.
				if(!cartelInfo.active && !cartel.active){
					if(name == "botonAnclaje")
					{
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(-0.1f, -0.1f, -0.1f));
						// The button is shrunk by 0.1 on each axis just before its scene loads.
						Application.LoadLevel("anclaje");
					}
					else if (name == "botonComida")
					{
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(-0.1f, -0.1f, -0.1f));
						Application.LoadLevel("comida");
					}
					else if (name == "botonAgua")
					{
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(-0.1f, -0.1f, -0.1f));
						Application.LoadLevel("agua");
					}
					else if (name == "botonHorario")
					{
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(-0.1f, -0.1f, -0.1f));
						Application.LoadLevel("horario");
					}
					else if (name == "botonReactivar")
					{
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(-0.1f, -0.1f, -0.1f));
						(this.gameObject).SendMessage("creationNotificationsMain","anclaje");
						(this.gameObject).SendMessage("creationNotificationsMain","comida");
						(this.gameObject).SendMessage("creationNotificationsMain","agua");
						(this.gameObject).SendMessage("creationNotificationsMain","horario");
						// The four creationNotificationsMain messages are sent just above, one per
						// category. After them the banner confirms, with the timer set so Update
						// hides it.
						cartelMesh.text = "reactivacion exitosa";
						cartel.active = true;
						mustReturn = true;
						timeReturn = Time.time;
					}	
				
					else if (name.Contains("trash"))
					{
						// Any name containing "trash" shows this banner and grows the hit object
						// by 0.1. Only the four exact trash names also cancel a category.
						cartelMesh.text = "Su configuración se ha \n eliminado";
						cartel.active = true;
						(hit.transform.localScale) = ((hit.transform.localScale) + new Vector3(0.1f, 0.1f, 0.1f));	
						string trash = (hit.transform.gameObject).name;
						if(trash == "trashAnclaje")
							(this.gameObject).SendMessage("CancelNotification","anclaje");
						else if (trash == "trashAgua")
							(this.gameObject).SendMessage("CancelNotification","agua");
						else if (trash == "trashComida")
							(this.gameObject).SendMessage("CancelNotification","comida");
						else if (trash == "trashHorario")
						{
							// Clearing the wake time empties the horario info view, which lists
							// times only when info_levantarse is non-empty.
							PlayerPrefs.SetString("info_levantarse", string.Empty);
							PlayerPrefs.SetString("info_acostarse", string.Empty);
							(this.gameObject).SendMessage("CancelNotification","horario");
						}
						mustReturn = true;
						timeReturn = Time.time;
					}
				}	

				// This and the info check below are separate ifs, so one tap on a name containing
				// both strings runs both.
				if(name.Contains("okAceptMsj"))
				{
					cartelInfo.active = false;
					Debug.Log("clicl ");
				}
				if(name.Contains("info"))
				{
					cartelInfo.active = true;
					// The count key is "cantidad_" plus the object name, e.g.
					// "cantidad_info_agua". Entry i is then read from the name plus i, e.g.
					// "info_agua1".
					int cantidad = PlayerPrefs.GetInt("cantidad_"+name);
					Debug.Log("tipoNotificacion "+name);
					Debug.Log("cantidad "+cantidad);
					string value = string.Empty;
					string str = string.Empty;
					// Horario shows the stored wake and sleep times, ignoring the count.
					if (name.Contains("horario"))
					{
						if (!(PlayerPrefs.GetString("info_levantarse").Equals(string.Empty)))
						{
							value = ((((value + " Levantarse ") + PlayerPrefs.GetString("info_levantarse")) + "\n"));
							value = ((((value + " acostarse ") + PlayerPrefs.GetString("info_acostarse")) + "\n"));
						}
					}
					else
					{for (int i = 1; i <= cantidad; i++)
					{string str1 = name + i;
						str = PlayerPrefs.GetString(str1);
						Debug.Log("strD "+str1+" str "+ str);
						if (name.Contains("agua"))
						{
							Debug.Log("obtengo los del agua");
							// Glass counts use keys "vasos1", "vasos2" and so on, with no category
							// prefix.
							var vasos = PlayerPrefs.GetString("vasos"+i);
							value += "horario " + i + "  "+ str + " cant. vasos " + vasos + "\n";
						}
						else
						{
							value += "horario " + i + "  "+ str + "\n";
						}
					}
					}
					// The title is chosen only by exact name; any other name containing "info"
					// keeps the previous title.
					if (name.Equals("info_comida"))
					{
						cartelInfoTituloText.text = "Comidas";
					}
					else if (name.Equals("info_anclaje"))
					{
						cartelInfoTituloText.text = "Anclajes";
					}
					else if (name.Equals("info_agua"))
					{
						cartelInfoTituloText.text = "Agua";
					}
					else if (name.Equals("info_horario"))
					{
						cartelInfoTituloText.text = "Horarios";
					}
					// With a count of 0, the panel text is left empty.
					cartelInfoText.text = value;
				}

			}
		}
	}
}
