/*
 * Builds a horizontal strip of sprites and scrolls it left one sprite at a time. On Start it
 * instantiates CANT_SPRITES prefabs from Resources as children of this object, 16 units apart.
 * Update turns a one-finger leftward drag on a sprite, or a click on the object named flecha, into
 * a call to flechaIzq. flechaIzq picks the next sprite by name and raises
 * moverSpriteToPositionLeft, and Update then slides the whole strip until that sprite reaches
 * positionX. Clicking a tipoComidas-tagged object hides panel, stores return data in PlayerPrefs
 * and opens that sprite's link; Escape returns to mainMenu.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class selectorConsejos : MonoBehaviour {
	public GameObject nextSprite;
	public bool moverSpriteToPositionLeft = false;
	public bool moverSpriteToPositionRight = false;
	private RaycastHit hit = new RaycastHit ();
	private Ray ray;
	private float VEL_CTTE = 1.2f;
	public float positionX = -6.3f;
	public Vector2 touchDeltaPosition;
	public string tipoSprite="comida";
	/// <summary>
	/// 1-based index of the sprite aligned at positionX, kept in step with the numeric suffix of
	/// the sprite names.
	/// </summary>
	private int spriteActual = 1;
	private int cantConsejos = 23;
	public float deltaX=-6.3f;
	/// <summary>
	/// Set when a leftward drag moved the strip, so that only a release after such a drag advances
	/// to the next sprite.
	/// </summary>
	private bool fueIzq = false;
	private int CANT_SPRITES = 8;
	public float avanze = -6.3f;
	public GameObject panel;
	// Use this for initialization
	public void Start () {
		createRandomically ();

	}
	// Update is called once per frame
	public void Update () {
		if (Input.touchCount == 1) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.gameObject != null && hit.transform.gameObject.name.Contains (tipoSprite)) {
					if (Input.touches [0].phase == TouchPhase.Moved) {
						touchDeltaPosition = Input.GetTouch (0).deltaPosition;
						// Only leftward drags count; the strip moves by the finger's delta scaled
						// by frame time, so a slow drag moves it little.
						if (touchDeltaPosition.x < 0 && hit.transform.position.x - touchDeltaPosition.x > positionX) {
							Debug.Log ("acelera");
							fueIzq = true;
							transform.position = new Vector3 (transform.position.x + touchDeltaPosition.x * Time.deltaTime, transform.position.y, transform.position.z);
						}
					} else if (Input.touches [0].phase == TouchPhase.Ended && fueIzq) {
						Debug.Log ("flechaIzq");
						// Releasing the finger after a leftward drag finishes the step with the
						// animated advance.
						flechaIzq ();
						fueIzq = false;
					}

				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.gameObject != null) {
					if (hit.transform.tag == "tipoComidas") {
						// Records the clicked name as video and recetas as the level to return to;
						// videoScheduler reads both keys back.
						panel.active = false;
						PlayerPrefs.SetString("video",hit.transform.gameObject.name);
						Debug.Log("hit "+hit.transform.gameObject.name);
						PlayerPrefs.SetString("levelToBack","recetas");
						mostrarVideo(hit.transform.gameObject.name);
					}else if(hit.transform.name=="flecha"){
						flechaIzq();
					}
				}
			}
				
		}
		if (moverSpriteToPositionLeft) {
			// Slides the strip left at 15 * VEL_CTTE = 18 units per second until the target sprite
			// is no longer right of positionX.
			if (nextSprite.transform.position.x > positionX) {
				transform.position = new Vector3 (transform.position.x - 15 * VEL_CTTE * Time.deltaTime, transform.position.y, transform.position.z);
			} else {
				// Takes back any overshoot: with positionX at -6.3 and the sprite at -6.5, the
				// strip moves 0.2 right so the sprite sits exactly on positionX.
				transform.position = new Vector3 (transform.position.x + (positionX - nextSprite.transform.position.x), transform.position.y, transform.position.z);
				moverSpriteToPositionLeft = false;
				// Reads the index from the name: splitting comida3 on comida gives an empty string
				// and 3, so spriteActual becomes 3.
				spriteActual = int.Parse (nextSprite.name.Split (new string[]{ tipoSprite }, System.StringSplitOptions.None) [1]);
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			PlayerPrefs.SetInt("backfromApp",1);
			Application.LoadLevel ("mainMenu");
		}
	}
	/// <summary>
	/// Opens a fixed link only for the exact names comida1 to comida7; any other name opens
	/// nothing.
	/// </summary>
	public void mostrarVideo(string name){
		if (name.Equals ("comida1")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=VUEhPWW7vfk");
		}else if (name.Equals ("comida2")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=D2C2FdDv1Bc");
		}else if (name.Equals ("comida3")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=4Bnuoo998nM");
		}else if (name.Equals ("comida4")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=mVB2cSkywPE");
		}else if (name.Equals ("comida5")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=oZ8FRcPsZY0");
		}else if (name.Equals ("comida6")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=_Fa2ETfvPkI");
		}else if (name.Equals ("comida7")) {
			Application.OpenURL ("https://www.youtube.com/watch?v=hgfRyA3EjK4");
		}
	}
	public void flechaIzq(){
		// Before the last sprite the next one is found by name, e.g. spriteActual 3 targets
		// comida4 when tipoSprite is comida.
		if (spriteActual < CANT_SPRITES) {
			nextSprite = GameObject.Find (tipoSprite + (spriteActual + 1));
			Debug.Log (nextSprite.name);
			moverSpriteToPositionLeft = true;
		} else {
			// After the last sprite the strip jumps to x 0.3 and the first sprite becomes the
			// target, so Update slides it back to positionX.
			deltaX=avanze;
			transform.position = new Vector3 (0.3f, transform.position.y, transform.position.z);
			spriteActual = 0;
			moverSpriteToPositionLeft = true;
			nextSprite = GameObject.Find (tipoSprite + (spriteActual + 1));
		}
	}
	public void createRandomically(){
		List<int> numbers = new List<int> ();
		int i = 1;

		// Loops until CANT_SPRITES distinct random values are drawn and discards repeats; the
		// prefab loaded follows the counter i, so prefabs 1 to CANT_SPRITES are placed in order.
		while (i < CANT_SPRITES+1) {
			int possible = Random.Range (1, CANT_SPRITES+1);
			if (!numbers.Contains (possible)) {
				numbers.Add (possible);
				GameObject sprite1 = (GameObject)Instantiate (Resources.Load (tipoSprite+i));
				Debug.Log ("antes name"+sprite1.name);
				// Removes the 7-character (Clone) suffix Unity appends, so names match tipoSprite
				// plus index for GameObject.Find and the parse in Update.
				sprite1.name = sprite1.name.Substring (0, sprite1.name.Length - 7);
				Debug.Log ("luego name"+sprite1.name);
				sprite1.transform.position = new Vector3 (deltaX, sprite1.transform.position.y, sprite1.transform.position.z);
				sprite1.transform.parent = transform;
				// Spaces sprites 16 units apart: starting from -6.3 they sit at -6.3, 9.7, 25.7
				// and so on.
				deltaX += 16;
				++i;
			}
		}
	}
}
