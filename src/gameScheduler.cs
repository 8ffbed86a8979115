/*
 * Runs a 25-second tapping round. Tapping an object tagged "chatarra" adds a point, and tapping an
 * object whose name contains "vegetal" takes one away. Each tap shows a +1 or -1 marker and starts
 * that object's own destruir coroutine. Once 25 seconds have passed, detectarBoton stops
 * bichoSchedulerJS and shows a pop-up. The pop-up's accept button calls reset to start a fresh
 * round in the same scene, and its cancel button returns to the main menu.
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
public class gameScheduler : MonoBehaviour
{
    RaycastHit hit;
    int contador;
    public TextMesh contadorText;
    /// <summary>
    /// Ensures the end-of-round step runs only once per round. reset sets it back to true.
    /// </summary>
    bool unaVez = true;
    /// <summary>
    /// When false, taps on chatarra and vegetal objects are ignored.
    /// </summary>
    bool validate = true;
    public bichoScheduler bichoSchedulerJS;
    float timer;
    GameObject popUpGO;
    Ray ray;
    public AudioSource audioJs;
    public AudioSource audioJs2;

    public virtual void Start()
    {
        timer = Time.time;
    }

    public virtual void Update()
    {
        detectarBoton();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPrefs.SetInt("backfromApp", 1);
            Application.LoadLevel("mainMenu");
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
                    Debug.Log("name" + hit.transform.gameObject.name);
                    string name = hit.transform.gameObject.name;
                    // The tag test comes first, so a chatarra-tagged object whose name also
                    // contains "vegetal" adds a point.
                    if (hit.transform.tag == "chatarra" && validate)
                    {
                        contador++;
                        contadorText.text = contador.ToString();
                        GameObject soltar = (GameObject)(Instantiate(Resources.Load("masuno")));
                        soltar.transform.position = hit.transform.position;
                        Vector3 position = soltar.transform.position;
                        // The marker is placed 0.2 units above the tapped object.
                        position.y = soltar.transform.position.y + 0.2f;
                        soltar.transform.position = position;
                        StartCoroutine(((bichoMovement)(hit.transform.gameObject.GetComponent(typeof(bichoMovement)))).destruir());
                    }
                    else if (name.Contains("vegetal") && validate)
                    {
                        contador--;
                        contadorText.text = contador.ToString();
                        GameObject soltar = (GameObject)(Instantiate(Resources.Load("menosuno")));
                        soltar.transform.position = hit.transform.position;
                        Vector3 position = soltar.transform.position;
                        position.y = soltar.transform.position.y + 0.2f;
                        soltar.transform.position = position;
                        StartCoroutine(((bichoMovement)(hit.transform.gameObject.GetComponent(typeof(bichoMovement)))).destruir());
                    }
                    else if (name.Contains("boton_acept"))
                    {
                        audioJs.Play();
                        reset();
                        Destroy(popUpGO);
                    }
                    else if (name.Contains("boton_cancel"))
                    {
                        audioJs.Play();
                        PlayerPrefs.SetInt("backfromApp", 1);
                        Application.LoadLevel("mainMenu");
                    }
                }
            }
        }
        // This part runs every frame, whether or not there was a click. Nothing happens until more
        // than 25 s have passed since timer.
        if (Time.time - timer <= 25)
            return;
        if (!unaVez)
            return;
        unaVez = false;
        validate = false;
        Debug.Log("total");
        bichoSchedulerJS.comenzarMethod(false);
        // The pop-up supplies the boton_acept and boton_cancel objects that the click branches
        // above respond to.
        popUpGO = (GameObject)(Instantiate(Resources.Load("popUp")));
    }

    public virtual void reset()
    {
        // Resets the counter, clock and flags, so a new 25 s round starts from this moment.
        unaVez = true;
        validate = true;
        contador = 0;
        timer = Time.time;
        contadorText.text = contador.ToString();
        bichoSchedulerJS.comenzarMethod(true);
        // Stopping before Play makes the music start again from the beginning.
        audioJs2.Stop();
        audioJs2.Play();
    }

    public virtual void Main()
    {
    }
}
