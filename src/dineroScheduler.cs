using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Weight form: reads height, age and weight from on-screen keyboards, stores them in PlayerPrefs,
/// shows the body-mass score, its category and the change since the previous entry.
/// </summary>
[Serializable]
public class dineroScheduler : MonoBehaviour
{
	private TouchScreenKeyboard keyboard;

	private TextMesh textoMesh;

	public TextMesh texto1Mesh;

	public TextMesh texto2Mesh;

	public TextMesh texto3Mesh;

	public GameObject texto1MeshGo;

	public GameObject texto2MeshGo;

	public TextMesh first_msj;

	public TextMesh second_msj;

	public TextMesh msj;

	public TextMesh imcText;

	public TextMesh categoriaText;

	private string text;

	private RaycastHit hit;

	private Ray ray;

	public GameObject okButton;

	public GameObject formulario;

	public GameObject cartel;

	private bool enableForm;

	public GameObject cartelFormSetted;

	private float min;

	private float med;

	private float max;

	public GameObject boton;

	private bool esHombre;

	public GameObject hombre;

	public GameObject mujer;

	private int edad;

	private Color red;

	private Color green;

	public dineroScheduler()
	{
		enableForm = true;
		// Category thresholds; the classification uses min and med, with 30 as the fixed obesity
		// bound.
		min = 18.5f;
		med = 25f;
		max = 29f;
		esHombre = true;
		red = new Color(1f, 0f, 0f);
		green = new Color(0f, 1f, 0f);
	}

	/// <summary>
	/// Prefills height and age from the last submission; weight is always entered anew.
	/// </summary>
	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("altura"))
		{
			Debug.Log("seteando altura " + PlayerPrefs.GetInt("altura").ToString());
			texto1Mesh.text = PlayerPrefs.GetInt("altura").ToString();
		}
		if (PlayerPrefs.HasKey("edad"))
		{
			Debug.Log("seteando edad " + PlayerPrefs.GetInt("edad").ToString());
			texto3Mesh.text = PlayerPrefs.GetInt("edad").ToString();
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PlayerPrefs.SetInt("backfromApp", 1);
			Application.LoadLevel("mainMenu");
		}
		detectarBoton();
		if (enableForm)
		{
			nombreMethod();
		}
	}

	/// <summary>
	/// Copies live keyboard text into whichever field was tapped last.
	/// </summary>
	public virtual void nombreMethod()
	{
		if (keyboard != null)
		{
			text = keyboard.text;
			textoMesh.text = text;
		}
	}

	public virtual void detectarBoton()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (!Physics.Raycast(ray, out hit, 100f))
			{
				return;
			}
			string name = hit.transform.gameObject.name;
			if (!(hit.transform.gameObject != null))
			{
				return;
			}
			Debug.Log("hit " + name);
			if (name.Contains("alturaText"))
			{
				// Each field opens a number pad, points textoMesh at its own TextMesh and clears
				// the keyboard text so typing starts empty.
				keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumberPad);
				textoMesh = texto1Mesh;
				keyboard.text = string.Empty;
				return;
			}
			if (name.Contains("edadText"))
			{
				keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumberPad);
				textoMesh = texto3Mesh;
				keyboard.text = string.Empty;
				return;
			}
			if (name.Contains("pesoText"))
			{
				keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumberPad);
				textoMesh = texto2Mesh;
				keyboard.text = string.Empty;
				return;
			}
			if (name.Contains("hombre"))
			{
				if (!esHombre)
				{
					esHombre = true;
					hombre.active = true;
					mujer.active = false;
				}
				return;
			}
			if (name.Contains("mujer"))
			{
				if (esHombre)
				{
					esHombre = false;
					hombre.active = false;
					mujer.active = true;
				}
				return;
			}
			if (!(name == "okButtonForm"))
			{
				return;
			}
			// Stops keyboard mirroring so later keyboard changes leave the submitted values alone.
			enableForm = false;
			Debug.Log("boit1");
			object obj = null;
			PlayerPrefs.SetInt("altura", UnityBuiltins.parseInt(texto1Mesh.text));
			string pesoTexto = texto2Mesh.text;
			bool flag = false;
			edad = UnityBuiltins.parseInt(texto3Mesh.text);
			PlayerPrefs.SetInt("edad", edad);
			// The first submission stores the start date and starting weight; those stay fixed for
			// later messages.
			if (!PlayerPrefs.HasKey("DateInitialized"))
			{
				flag = true;
				obj = DateTime.Now;
				PlayerPrefs.SetString("DateInitialized", obj.ToString());
				PlayerPrefs.SetInt("pesoInitialized", UnityBuiltins.parseInt(pesoTexto));
				Debug.Log("setting date first time");
			}
			cartel.active = true;
			DateTime now = DateTime.Now;
			// DateInitialized and lastDate are saved with DateTime.ToString and read back with
			// Convert.ToDateTime, so both use the current culture's date format.
			DateTime date = Convert.ToDateTime(PlayerPrefs.GetString("DateInitialized"));
			int num = UnityBuiltins.parseInt(pesoTexto);
			int num2 = default(int);
			int num3;
			if (PlayerPrefs.HasKey("ultimoPeso"))
			{
				DateTime date2 = Convert.ToDateTime(PlayerPrefs.GetString("lastDate"));
				TimeSpan timeSpan = now.Subtract(date2);
				// Days since the last entry, rounded: 1.6 days shows as 2.
				int num4 = (int)Mathf.Round((float)timeSpan.TotalDays);
				num2 = PlayerPrefs.GetInt("ultimoPeso");
				first_msj.text = "Cuando iniciaste el día " + date.ToShortDateString() + "\n" + "tu peso era " + PlayerPrefs.GetInt("pesoInitialized").ToString() + " kilos" + "\n" + "Tu medición  anterior hace " + num4.ToString() + " días" + "\n" + " fue " + num2.ToString() + " kilos" + "\n" + "y hoy estas pesando " + pesoTexto + " kilos";
				num3 = default(int);
			}
			else
			{
				num2 = PlayerPrefs.GetInt("pesoInitialized");
			}
			string text2 = null;
			// Uses the stored height, just saved above, not the text field directly.
			float num5 = calculaIMC(num, PlayerPrefs.GetInt("altura"));
			imcText.text = num5.ToString();
			// Categories: below 18.5 underweight, 18.5 to under 25 normal, 25 to under 30
			// overweight, 30 and up obese.
			if (!(num5 >= min))
			{
				text2 = "Peso inferior al normal";
				categoriaText.color = red;
				imcText.color = red;
			}
			else if (!(num5 >= med))
			{
				text2 = "Normal";
				categoriaText.color = green;
			}
			else if (!(num5 >= 30f))
			{
				text2 = "Peso superior al normal";
				categoriaText.color = red;
				imcText.color = red;
			}
			else
			{
				text2 = "Obesidad";
				categoriaText.color = red;
				imcText.color = red;
			}
			categoriaText.text = text2;
			// The weight change is shown only from the second submission on; the first shows a
			// welcome text.
			if (!flag)
			{
				if (num > num2)
				{
					num3 = num - num2;
					msj.text = "+" + num3 + "kg";
					msj.color = red;
				}
				else if (num < num2)
				{
					num3 = num2 - num;
					msj.text = "-" + num3 + "kg";
					msj.color = green;
				}
				else
				{
					msj.text = "0" + "kg";
				}
			}
			else
			{
				first_msj.text = "De ahora en mas podrás hacer un " + "\n" + "seguimiento de tu peso diariamente" + "\n" + "ingresando a esta sección de la aplicación";
			}
			// The current weight and time become the baseline for the next submission.
			PlayerPrefs.SetInt("ultimoPeso", num);
			obj = DateTime.Now;
			PlayerPrefs.SetString("lastDate", obj.ToString());
			boton.active = false;
		}
	}

	/// <summary>
	/// Score is weight in kg over height in metres squared, rounded to two decimals: 70 kg at 175
	/// cm gives 70 / 3.0625 = 22.86.
	/// </summary>
	public virtual float calculaIMC(int peso, int altura)
	{
		float num = 0f;
		float num2;
		if (!RuntimeServices.EqualityOperator(peso, string.Empty) && !RuntimeServices.EqualityOperator(altura, string.Empty))
		{
			float num3 = (float)altura / 100f;
			num = (float)peso / (num3 * num3);
			Debug.Log("peso " + peso + " altura_in " + num3);
			Debug.Log("resultado " + num);
			num2 = Mathf.Round(num * 100f) / 100f;
		}
		else
		{
			num2 = 0f;
		}
		return num2;
	}

	/// <summary>
	/// Sets min and max by sex and age band; bands are upper-exclusive, so age 24 falls in the
	/// 24–33 band.
	/// </summary>
	public virtual void minMax()
	{
		if (!esHombre)
		{
			if (edad < 24)
			{
				min = 19f;
				max = 24f;
			}
			else if (edad < 34)
			{
				min = 20f;
				max = 25f;
			}
			else if (edad < 44)
			{
				min = 21f;
				max = 26f;
			}
			else if (edad < 54)
			{
				min = 22f;
				max = 27f;
			}
			else if (edad < 64)
			{
				min = 23f;
				max = 28f;
			}
			else
			{
				min = 25f;
				max = 30f;
			}
		}
		else if (edad < 16)
		{
			min = 19f;
			max = 24f;
		}
		else if (edad < 18)
		{
			min = 20f;
			max = 25f;
		}
		else if (edad < 24)
		{
			min = 21f;
			max = 26f;
		}
		else if (edad < 34)
		{
			min = 22f;
			max = 27f;
		}
		else if (edad < 54)
		{
			min = 23f;
			max = 28f;
		}
		else if (edad < 64)
		{
			min = 24f;
			max = 29f;
		}
		else
		{
			min = 25f;
			max = 30f;
		}
	}

	/// <summary>
	/// Waits 5 s in 0.1 s steps, then shakes go once along x for 0.1 s.
	/// </summary>
	public virtual IEnumerator tintinear(GameObject go)
	{
		for (int i = 0; i < 50; i++)
		{
			yield return new WaitForSeconds(0.1f);
		}
		iTween.ShakePosition(go, iTween.Hash("amount", new Vector3(1f, 0f, 0f), "time", 0.1f));
	}

	public virtual void Main()
	{
	}
}
