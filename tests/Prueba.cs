using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh and drives it with its commands.</summary>
public abstract class Prueba
{
    readonly StringWriter salida = new StringWriter();
    protected readonly Consola consola;

    protected Prueba()
    {
        Console.SetOut(salida);
        consola = new Consola();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Correr(params string[] comandos)
    {
        int desde = salida.GetStringBuilder().Length;
        foreach (var comando in comandos)
            consola.Ejecutar(comando);
        return salida.ToString().Substring(desde);
    }

    protected static GameObject Objeto(string nombre) => GameObject.Find(nombre);

    protected static string Texto(string nombre) => Objeto(nombre).GetComponent<TextMesh>().text;

    protected void Registrarse() => Correr("tap nombreText", "type Ana", "tap apellidoText", "type Paz", "tap celularText", "type 5551234", "tap emailText", "type ana@example.org", "tap okButtonForm");
}
