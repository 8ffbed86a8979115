/*
 * Runs a weight and BMI form backed by PlayerPrefs. Start refills height and age from earlier
 * runs. detectarBoton raycasts each click: the height, weight and age fields open a numeric touch
 * keyboard, whose text nombreMethod copies into the chosen TextMesh every frame, and the gender
 * objects toggle. Pressing okButtonForm ends editing, stores the values, works out the BMI and its
 * category, and compares today's weight with the previous one, saving it for the next visit.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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

	/// <summary>
	/// BMI bounds for the category: min is the underweight cut-off and med is the normal/overweight
	/// one.
	/// </summary>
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
		min = 18.5f;
		med = 25f;
		max = 29f;
		esHombre = true;
		red = new Color(1f, 0f, 0f);
		green = new Color(0f, 1f, 0f);
	}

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

	public virtual void nombreMethod()
	{
		// Null until a field is tapped; from then on, the field shows whatever is typed.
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
			// Names are matched by substring in this order, so the first fragment found wins; only
			// the OK button needs an exact name.
			if (name.Contains("alturaText"))
			{
				keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumberPad);
				textoMesh = texto1Mesh;
				// Starts the field blank; the next Update copies the empty text into it.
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
			// Stops nombreMethod from overwriting the fields after submission.
			enableForm = false;
			Debug.Log("boit1");
			PlayerPrefs.SetInt("altura", UnityBuiltins.parseInt(texto1Mesh.text));
			string pesoTexto = texto2Mesh.text;
			bool primeraVez = false;
			edad = UnityBuiltins.parseInt(texto3Mesh.text);
			PlayerPrefs.SetInt("edad", edad);
			// The start date and starting weight are written once, on the first submission;
			// primeraVez then picks the welcome message instead of a difference.
			if (!PlayerPrefs.HasKey("DateInitialized"))
			{
				primeraVez = true;
				PlayerPrefs.SetString("DateInitialized", DateTime.Now.ToString());
				PlayerPrefs.SetInt("pesoInitialized", UnityBuiltins.parseInt(pesoTexto));
				Debug.Log("setting date first time");
			}
			cartel.active = true;
			DateTime now = DateTime.Now;
			DateTime date = Convert.ToDateTime(PlayerPrefs.GetString("DateInitialized"));
			int peso = UnityBuiltins.parseInt(pesoTexto);
			int pesoAnterior;
			int diferencia;
			// ultimoPeso exists only after an earlier submission. Days are rounded, so 1.6 days
			// reads as 2.
			if (PlayerPrefs.HasKey("ultimoPeso"))
			{
				DateTime fechaAnterior = Convert.ToDateTime(PlayerPrefs.GetString("lastDate"));
				TimeSpan timeSpan = now.Subtract(fechaAnterior);
				int dias = (int)Mathf.Round((float)timeSpan.TotalDays);
				pesoAnterior = PlayerPrefs.GetInt("ultimoPeso");
				first_msj.text = "Cuando iniciaste el día " + date.ToShortDateString() + "\n" + "tu peso era " + PlayerPrefs.GetInt("pesoInitialized").ToString() + " kilos" + "\n" + "Tu medición  anterior hace " + dias.ToString() + " días" + "\n" + " fue " + pesoAnterior.ToString() + " kilos" + "\n" + "y hoy estas pesando " + pesoTexto + " kilos";
			}
			else
			{
				pesoAnterior = PlayerPrefs.GetInt("pesoInitialized");
			}
			string categoria = null;
			// Reads back the height just saved, in centimetres.
			float imc = calculaIMC(peso, PlayerPrefs.GetInt("altura"));
			imcText.text = imc.ToString();
			// Bands: below 18.5 is underweight, below 25 normal, below 30 overweight, and anything
			// higher obesity; a normal value colours only the category green.
			if (!(imc >= min))
			{
				categoria = "Peso inferior al normal";
				categoriaText.color = red;
				imcText.color = red;
			}
			else if (!(imc >= med))
			{
				categoria = "Normal";
				categoriaText.color = green;
			}
			else if (!(imc >= 30f))
			{
				categoria = "Peso superior al normal";
				categoriaText.color = red;
				imcText.color = red;
			}
			else
			{
				categoria = "Obesidad";
				categoriaText.color = red;
				imcText.color = red;
			}
			categoriaText.text = categoria;
			if (!primeraVez)
			{
				// Differences are in whole kilos from parseInt; for example, 72 after 70 shows
				// +2kg in red.
				if (peso > pesoAnterior)
				{
					diferencia = peso - pesoAnterior;
					msj.text = "+" + diferencia + "kg";
					msj.color = red;
				}
				else if (peso < pesoAnterior)
				{
					diferencia = pesoAnterior - peso;
					msj.text = "-" + diferencia + "kg";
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
			// Saved last, so the next submission compares against today.
			PlayerPrefs.SetInt("ultimoPeso", peso);
			PlayerPrefs.SetString("lastDate", DateTime.Now.ToString());
			boton.active = false;
		}
	}

	public virtual float calculaIMC(int peso, int altura)
	{
		float imc = 0f;
		float resultado;
		if (!RuntimeServices.EqualityOperator(peso, string.Empty) && !RuntimeServices.EqualityOperator(altura, string.Empty))
		{
			// Converts centimetres to metres, then divides weight by height squared and rounds to
			// two decimals: 70 kg at 175 cm gives 70 / 3.0625 = 22.857, shown as 22.86.
			float alturaMetros = altura / 100f;
			imc = peso / (alturaMetros * alturaMetros);
			Debug.Log("peso " + peso + " altura_in " + alturaMetros);
			Debug.Log("resultado " + imc);
			resultado = Mathf.Round(imc * 100f) / 100f;
		}
		else
		{
			resultado = 0f;
		}
		return resultado;
	}

	/// <summary>
	/// Picks the BMI range from age and esHombre. With esHombre true the bands split at 16, 18, 24,
	/// 34, 54 and 64; with it false they split at 24, 34, 44, 54 and 64. For example, age 30 with
	/// esHombre true gives 22–27.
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

	public virtual IEnumerator tintinear(GameObject go)
	{
		// Waits 50 × 0.1 s, about 5 s, then has iTween shake the object 1 unit along x for 0.1 s.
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
