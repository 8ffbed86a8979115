/*
 * Runs a timed round in which the player drags "cigarro" objects with touch, and ends it with a
 * result pop-up. Start records the start time. Update handles clicks, moves the grabbed object
 * with the first touch and shows the elapsed time while the round is active. crearPopUp ends the
 * round by freezing the clock, stopping cigarroSchedulerJS and clearing every object tagged
 * "cigarros". Accepting reloads the scene, and cancelling returns to the main menu.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class game2Scheduler : MonoBehaviour
{
    RaycastHit hit;
    int contador;
    public TextMesh contadorText;
    bool unaVez = true;
    bool validate = true;
    public cigarroScheduler cigarroSchedulerJS;
    /// <summary>
    /// Time.time when the round began, used to work out the elapsed time shown on screen.
    /// </summary>
    float timer;
    GameObject popUpG;
    Ray ray;
    public AudioSource audioJs;
    public AudioSource audioJs2;
    /// <summary>
    /// The object being dragged. It is set when a click lands on a cigarro and cleared when the
    /// mouse button is released.
    /// </summary>
    GameObject dragCigarro;
    /// <summary>
    /// The world distance moved for each pixel of vertical touch movement.
    /// </summary>
    float speed = 0.005f;
    public TextMesh timerText;

    public virtual void Start()
    {
        timer = Time.time;
    }

    public virtual void Update()
    {
        detectarBoton();
        if (dragCigarro != null) detectarDrag();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPrefs.SetInt("backfromApp", 1);
            Application.LoadLevel("mainMenu");
        }

        if (validate)
        {
            // For example, t = 75.4 gives Floor(1.26) = "01" and Floor(15.4) = "15", so the clock
            // shows "01:15".
            var t = Time.time - timer;

            string minutes = Mathf.Floor(t / 60).ToString("00");
            string seconds = Mathf.Floor(t % 60).ToString("00");
            timerText.text = minutes + ":" + seconds;
        }
    }

    public virtual void detectarDrag()
    {
        Debug.Log("draged method");
        if (Input.touchCount > 0)
        {
            Vector2 touch;

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touch = Input.GetTouch(0).deltaPosition;
                Debug.Log("sss");
                // Vertical finger motion moves the object along its local x axis with the sign
                // flipped. A 100 px upward drag moves it -0.5 units.
                dragCigarro.transform.Translate(-touch.y * speed, 0, 0);
            }
        }
    }

    public virtual void detectarBoton()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.transform.gameObject != null)
                {
                    string name = hit.transform.gameObject.name;
                    // A cigarro can only be grabbed while validate is true, so nothing can be
                    // dragged once the pop-up has appeared.
                    if (name.Contains("cigarro") && validate)
                    {
                        dragCigarro = hit.transform.gameObject;
                        Debug.Log("drag obj");
                    }
                    else if (name.Contains("boton_acept"))
                    {
                        reset();
                        Destroy(popUpG);
                    }
                    else if (name.Contains("boton_cancel"))
                    {
                        PlayerPrefs.SetInt("backfromApp", 1);
                        Application.LoadLevel("mainMenu");
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            dragCigarro = null;
            Debug.Log("nulo");
        }
    }

    public virtual void crearPopUp()
    {
        Debug.Log("popUp");
        GameObject[] cigarros;

        // Only the first call takes effect; later calls return early while the pop-up exists.
        if (popUpG == null)
        {
            validate = false;
            Debug.Log("siiiip");
            popUpG = (GameObject)(Instantiate(Resources.Load("popUpG2")));
            ((popUp)(popUpG.GetComponent(typeof(popUp)))).setTimer(timerText.text);

            // The cigarro spawner is stopped before the existing cigarros are destroyed.
            cigarroSchedulerJS.comenzarMethod(false);
            cigarros = GameObject.FindGameObjectsWithTag("cigarros");
            for (int i = 0; i < cigarros.Length; i++)
                Destroy(cigarros[i]);
        }
    }

    public virtual void reset()
    {
        // Reloading the scene resets all of this component's fields to their starting values.
        Application.LoadLevel("game2");
    }

    public virtual void Main()
    {
    }
}
