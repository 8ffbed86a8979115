using System;
using UnityEngine;

/// <summary>
/// Main menu. The first time it waits for the sign-up form, which hands control back through
/// application and mustDetectbutton; then a tap on a button loads the scene named like it.
/// </summary>
[Serializable]
public class scheduler : MonoBehaviour
{
    public GameObject application;
    public GameObject formulario;
    public bool mustDetectbutton;
    RaycastHit hit;
    Ray ray;

    public virtual void Start()
    {
        // heartScheduler measures the progress from this date.
        if (!PlayerPrefs.HasKey("dateInstaled"))
            PlayerPrefs.SetString("dateInstaled", DateTime.Now.ToString());
        // A form already sent is not asked for again.
        if (PlayerPrefs.GetInt("formularioInicial") == 1)
        {
            Destroy(formulario);
            application.active = true;
            mustDetectbutton = true;
        }
    }

    public virtual void Update()
    {
        if (mustDetectbutton && Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                string name = hit.transform.gameObject.name;
                // Video buttons play their video and come back to this menu.
                if (hit.transform.tag == "video")
                {
                    PlayerPrefs.SetString("video", name);
                    PlayerPrefs.SetString("levelToBack", "mainMenu");
                    Application.LoadLevel("video");
                }
                else
                {
                    Application.LoadLevel(name);
                }
            }
        }
    }
}
