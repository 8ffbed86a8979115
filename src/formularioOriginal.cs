/*
 * Runs a four-field contact form on TextMesh labels and saves its contents. Each frame,
 * detectarBoton raycasts any click to pick which label a touch-screen keyboard writes into, and
 * nombreMethod copies the keyboard text into that label. nombreMethod also shows the OK button
 * once no label holds "---", and blinks any label whose text is exactly "---". The shared keyboard
 * and textoMesh fields carry the active field from the click to the per-frame copy. Clicking OK
 * stores the four values in PlayerPrefs, removes the form and hands control to the scheduler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class formularioOriginal : MonoBehaviour
{
    public TextMesh texto1Mesh;
    public TextMesh texto2Mesh;
    public TextMesh texto3Mesh;
    public TextMesh texto4Mesh;
    /// <summary>
    /// Last text read from the keyboard; it is also passed as the starting text when a new keyboard
    /// opens.
    /// </summary>
    string text;
    /// <summary>
    /// The label that currently receives keyboard input, chosen in detectarBoton; it stays null
    /// until a field is clicked.
    /// </summary>
    TextMesh textoMesh;
    RaycastHit hit;
    Ray ray;
    /// <summary>
    /// Stays null until the first field click, so nombreMethod copies nothing before then.
    /// </summary>
    TouchScreenKeyboard keyboard;
    public GameObject okButton;
    public GameObject texto1MeshGo;
    public GameObject texto2MeshGo;
    public GameObject texto3MeshGo;
    public GameObject texto4MeshGo;
    public scheduler schedulerJS;

    public virtual void Update()
    {
         // Click handling runs first, so a keyboard opened this frame is read in the same frame's
         // nombreMethod.
         detectarBoton();
        nombreMethod();
    }

    /// <summary>
    /// Blinks the object by toggling it every 0.5 s, a 1 s cycle. It loops while the object's
    /// TextMesh still reads "---" and ends with the object shown.
    /// </summary>
    public virtual System.Collections.IEnumerator tintinear(GameObject go)
    {
        while (go.GetComponent<TextMesh>().text == "---")
        {
            go.active = false;
            yield return new WaitForSeconds(0.5f);
            go.active = true;
            yield return new WaitForSeconds(0.5f);
        }
    }

    public virtual void nombreMethod()
    {
        // The button check uses Contains, so any label that holds "---" anywhere in its text keeps
        // the button hidden.
        if (!texto1Mesh.text.Contains("---") && !texto2Mesh.text.Contains("---") && !texto3Mesh.text.Contains("---") && !texto4Mesh.text.Contains("---"))
        {
            okButton.active = true;
        }
        else
        {
            okButton.active = false;
        }

        // The keyboard text overwrites the whole label every frame, so edits made to the label
        // elsewhere are lost while a keyboard is open.
        if (keyboard != null)
        {
            text = keyboard.text;
            textoMesh.text = text;
        }

        // These checks need an exact "---", and a new tintinear coroutine starts on every frame
        // where the match holds.
        if (texto1Mesh.text == "---")
        {
            StartCoroutine(tintinear(texto1MeshGo));
        }
        if (texto2Mesh.text == "---")
        {
            StartCoroutine(tintinear(texto2MeshGo));
        }
        if (texto3Mesh.text == "---")
        {
            StartCoroutine(tintinear(texto3MeshGo));
        }
        if (texto4Mesh.text == "---")
        {
            StartCoroutine(tintinear(texto4MeshGo));
        }
    }

    public virtual void detectarBoton()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Casts from the main camera through the pointer, and only hits within 100 units
            // count.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                var name = hit.transform.gameObject.name;
                Debug.Log("click " + name);
                if (hit.transform.gameObject != null)
                {
                    // Names are matched in this order and the first match wins, so an object whose
                    // name contains two of these keys opens the earlier field.
                    if (name.Contains("nombreText"))
                    {
                        keyboard = TouchScreenKeyboard.Open(text);
                        textoMesh = texto1Mesh;
                        // Clearing the keyboard makes the next nombreMethod write an empty string
                        // into the chosen label, which replaces its "---" text.
                        keyboard.text = string.Empty;
                    }
                    else if (name.Contains("apellidoText"))
                    {
                        keyboard = TouchScreenKeyboard.Open(text);
                        textoMesh = texto2Mesh;
                        keyboard.text = string.Empty;
                    }
                    else if (name.Contains("celularText"))
                    {
                        // The phone field alone opens the numeric pad.
                        keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumberPad);
                        textoMesh = texto3Mesh;
                        keyboard.text = string.Empty;
                    }
                    else if (name.Contains("emailText"))
                    {
                        keyboard = TouchScreenKeyboard.Open(text);
                        textoMesh = texto4Mesh;
                        keyboard.text = string.Empty;
                    }
                    else if (name == "okButtonForm")
                    {
                        Debug.Log("boit1");
                        // The flag formularioInicial = 1 records that the form has been filled in.
                        PlayerPrefs.SetInt("formularioInicial", 1);
                        PlayerPrefs.SetString("nombre", texto1Mesh.text);
                        PlayerPrefs.SetString("apellido", texto2Mesh.text);
                        PlayerPrefs.SetString("celular", texto3Mesh.text);
                        PlayerPrefs.SetString("email", texto4Mesh.text);
                        // Unity destroys the object at the end of the frame, so the logging and
                        // the scheduler calls below still run.
                        Destroy(gameObject);
                        Debug.Log(PlayerPrefs.GetString("nombre"));
                        Debug.Log(PlayerPrefs.GetString("apellido"));
                        Debug.Log(PlayerPrefs.GetString("celular"));
                        Debug.Log(PlayerPrefs.GetString("email"));
                        // Hands input back to the scheduler by showing its application object and
                        // setting its mustDetectbutton flag.
                        schedulerJS.application.active = true;
                        schedulerJS.mustDetectbutton = true;
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
