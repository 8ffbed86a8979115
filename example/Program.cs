// The phone's side: reads one command a line from standard input and turns it into touches, keys
// and frames of the engine stand-in. The commands are listed in ../shared/DESIGN.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Consola
{
    public Consola()
    {
        Engine.Reset();
        Escenas.Registrar();
        Application.LoadLevel("loading");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Main()
    {
        var consola = new Consola();
        string linea;
        while ((linea = Console.ReadLine()) != null)
            consola.Ejecutar(linea);
    }

    /// <summary>
    /// Uses the invariant culture, so 0.5 parses the same under any system locale.
    /// </summary>
    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

    /// <summary>
    /// Finds active objects only; a miss is printed and gives null.
    /// </summary>
    static GameObject Buscar(string nombre)
    {
        var go = GameObject.Find(nombre);
        if (go == null)
            Console.WriteLine("no active object " + nombre);
        return go;
    }

    public void Ejecutar(string linea)
    {
        // Splits into at most three words, the last holding the rest of the line. resto is
        // everything after the command word, used where the argument may hold spaces.
        var partes = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string resto = linea.Trim().Split(' ', 2).ElementAtOrDefault(1) ?? "";
        GameObject go;
        switch (partes.FirstOrDefault())
        {
            case "load":
                Application.LoadLevel(resto);
                break;
            case "tap":
                Vector3 punto;
                // Two numbers tap that screen point, as in tap 0.3 0.8; otherwise the rest of the
                // line names an object to tap. The press is seen in one frame and the release in
                // the frame that ends this command.
                if (partes.Length == 3)
                    punto = new Vector3(Numero(partes[1]), Numero(partes[2]), 0);
                else if ((go = Buscar(resto)) != null)
                    punto = go.transform.position;
                else
                    break;
                Engine.MouseDown(punto);
                Engine.Frame();
                Engine.MouseUp();
                break;
            case "type":
                if (Engine.Keyboard == null)
                    Console.WriteLine("no keyboard is open");
                else
                    Engine.Keyboard.text = resto;
                break;
            case "set":
                if ((go = Buscar(partes.ElementAtOrDefault(1))) == null)
                    break;
                var texto = partes.ElementAtOrDefault(2) ?? "";
                var malla = go.GetComponent<TextMesh>();
                if (malla != null)
                    malla.text = texto;
                var ui = go.GetComponent<UnityEngine.UI.Text>();
                if (ui != null)
                    ui.text = texto;
                break;
            case "drag":
                var trozos = resto.Split(' ');
                if (trozos.Length < 3 || (go = Buscar(trozos[0])) == null)
                    break;
                // The move is split into five equal steps, so drag cigarro 0.5 -1 moves 0.1 and
                // -0.2 a frame. Began, each Moved and Ended reach the scripts in a frame of their
                // own.
                var paso = new Vector2(Numero(trozos[1]) / 5, Numero(trozos[2]) / 5);
                var donde = new Vector2(go.transform.position.x, go.transform.position.y);
                Engine.Tocar(TouchPhase.Began, donde, new Vector2(0, 0));
                for (int i = 0; i < 5; i++)
                {
                    Engine.Frame();
                    donde = new Vector2(donde.x + paso.x, donde.y + paso.y);
                    Engine.Tocar(TouchPhase.Moved, donde, paso);
                }
                Engine.Frame();
                Engine.Tocar(TouchPhase.Ended, donde, new Vector2(0, 0));
                break;
            case "key":
                Engine.KeyDown(KeyCode.Escape);
                break;
            case "send":
                Buscar(partes.ElementAtOrDefault(1))?.SendMessage(partes.ElementAtOrDefault(2));
                break;
            case "wait":
                // Seconds become frames of Engine.Paso. The loop stops one short because the frame
                // after the switch makes the last, so wait 1 runs 50 frames.
                for (int i = (int)Math.Round(Numero(resto) / Engine.Paso); i > 1; i--)
                    Engine.Frame();
                break;
            case "show":
                foreach (var g in Engine.Activos())
                {
                    var t = g.GetComponent<TextMesh>()?.text ?? g.GetComponent<UnityEngine.UI.Text>()?.text;
                    Console.WriteLine(g.name + " " + g.transform.position + " scale " + g.transform.localScale + (t == null ? "" : " \"" + t + "\""));
                }
                break;
            case "prefs":
                foreach (var p in Engine.Prefs)
                    Console.WriteLine(p.Key + " = " + p.Value);
                break;
            default:
                Console.WriteLine("unknown command: " + linea);
                break;
        }
        // Each command ends with one frame, so its effect is seen before the next line is read.
        Engine.Frame();
    }
}
