/*
 * Checks the reminder screens: choosing how many times to set, filling them with "set" commands,
 * and the notifications printed on confirming. Programables counts what a week of given times
 * should schedule, and Ids pulls notification numbers out of the printed lines so they can be
 * compared with ranges. Numbers keep rising across configurations, so each expected range depends
 * on what the same test scheduled earlier.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RecordatoriosTests : Prueba
{
    /// <summary>Opens the type's screen and fills one slot for each time given ("8:30").</summary>
    void Configurar(string tipo, params string[] horas)
    {
        // Types the count, then sets each slot from its "H:MM" split at the colon; "8:30" sets
        // hora1 to 8 and minutos1 to 30.
        Correr("load " + tipo, "wait 2", "tap cantidad", "type " + horas.Length, "tap okEnableAnclaje");
        for (int i = 1; i <= horas.Length; i++)
            Correr("set hora" + i + " " + horas[i - 1].Split(':')[0], "set minutos" + i + " " + horas[i - 1].Split(':')[1]);
    }

    /// <summary>How many notifications seven days of these times give from now on.</summary>
    static int Programables(params string[] horas) =>
        7 * horas.Length - horas.Count(h => TimeSpan.Parse(h) <= new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0));

    /// <summary>
    /// Collects, in printed order, the number after "notification " on lines where the given word,
    /// such as "in" or "cancelled", follows it.
    /// </summary>
    static int[] Ids(string salida, string palabra) =>
        Regex.Matches(salida, @"notification (\d+) " + palabra).Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    [Fact]
    public void ConfigurarUnTipoProgramaSieteDiasYVuelve()
    {
        Correr("load comida", "wait 2");
        // Before a count is chosen there is no confirm button.
        Assert.Null(Objeto("okButtonForm"));
        Configurar("comida", "8:30", "21:00");
        Assert.NotNull(Objeto("anclaje2"));
        Assert.Null(Objeto("anclaje3"));
        var salida = Correr("tap okButtonForm");
        // Two times over seven days make 14, less one for each time at or before the current
        // minute; at 12:00 the 8:30 slot is past, so n is 13.
        int n = Programables("8:30", "21:00");
        Assert.Equal(Enumerable.Range(0, n), Ids(salida, "in"));
        Assert.Matches("notification 0 in \\d+ s: Recordatorio de comida, horario [12]", salida);
        Assert.Equal("8 : 30", PlayerPrefs.GetString("info_comida1"));
        Assert.Equal("21 : 00", PlayerPrefs.GetString("info_comida2"));
        // After this first configuration comida's range runs from 0 to n and the shared counter
        // stands at n.
        Assert.Equal(new[] { 2, 0, n, n }, new[] { "cantidad_info_comida", "inicio_notification_number_comida", "fin_notification_number_comida", "contador_notification_number" }.Select(PlayerPrefs.GetInt));
        Correr("wait 1");
        Assert.NotNull(Objeto("cartel"));
        Assert.NotNull(Objeto("fireWorks7"));
        // The sign and fireworks show after one second; 1.5 seconds later the notificaciones
        // screen loads.
        Assert.Contains("load notificaciones", Correr("wait 1.5"));

        Configurar("comida", "8:30");
        salida = Correr("tap okButtonForm");
        // Reconfiguring comida cancels its earlier numbers 0 to n-1 and numbers the new ones from
        // n.
        Assert.Equal(Enumerable.Range(0, n), Ids(salida, "cancelled"));
        Assert.Equal(Enumerable.Range(n, Programables("8:30")), Ids(salida, "in"));
    }

    [Fact]
    public void LaCantidadMuestraHastaSeisHorarios()
    {
        // A count of 9 shows six slots at most; a later count of 1 hides the extra ones.
        Correr("load anclaje", "wait 2", "tap cantidad", "type 9", "tap okEnableAnclaje");
        Assert.NotNull(Objeto("anclaje6"));
        Assert.NotNull(Objeto("okButtonForm"));
        Correr("tap cantidad", "type 1", "tap okEnableAnclaje");
        Assert.NotNull(Objeto("anclaje1"));
        Assert.Null(Objeto("anclaje2"));
    }

    [Fact]
    public void ElHorarioSeLlamaLevantarseYAcostarseEnUnRango()
    {
        // The horario type labels its two slots levantarse and acostarse and stores them under
        // those names rather than numbered keys.
        Configurar("horario", "7:00", "23:00");
        var salida = Correr("tap okButtonForm");
        Assert.Contains("Recordatorio de acostarse, horario 2", salida);
        Assert.Equal(Programables("7:00", "23:00"), Regex.Matches(salida, "Recordatorio de (levantarse, horario 1|acostarse, horario 2)").Count);
        Assert.Equal("7 : 00", PlayerPrefs.GetString("info_levantarse"));
        Assert.Equal("23 : 00", PlayerPrefs.GetString("info_acostarse"));
        // Its inicio and fin keys span exactly as many numbers as were printed.
        Assert.Equal(Ids(salida, "in").Length, PlayerPrefs.GetInt("fin_notification_number_horario") - PlayerPrefs.GetInt("inicio_notification_number_horario"));
        Assert.False(PlayerPrefs.HasKey("info_horario1"));
    }

    [Fact]
    public void CadaVasoCuentaUnaVez()
    {
        Configurar("agua", "8:30", "21:00");
        // Tapping 1a twice counts once; 1b adds to slot 1 and 2c to slot 2, so vasos1 becomes "2"
        // and vasos2 "1".
        Correr("tap 1a", "tap 1a", "tap 1b", "tap 2c");
        Assert.NotNull(Objeto("1a").GetComponent<SpriteRenderer>().sprite);
        Assert.Null(Objeto("2a").GetComponent<SpriteRenderer>().sprite);
        Correr("tap okButtonForm");
        Assert.Equal("2", PlayerPrefs.GetString("vasos1"));
        Assert.Equal("1", PlayerPrefs.GetString("vasos2"));
    }

    [Fact]
    public void ReactivarVuelveAProgramarCadaTipoGuardado()
    {
        Configurar("anclaje", "6:00", "9:00", "12:00", "22:00");
        Correr("tap okButtonForm");
        Configurar("agua", "8:30");
        Correr("tap okButtonForm", "wait 3");
        int anclajes = Programables("6:00", "9:00", "12:00", "22:00"), aguas = Programables("8:30");
        var salida = Correr("tap botonReactivar");
        // Reactivation cancels every number given so far, anclaje's and agua's, and reschedules
        // the same count right after them.
        Assert.Equal(Enumerable.Range(0, anclajes + aguas), Ids(salida, "cancelled"));
        Assert.Equal(Enumerable.Range(anclajes + aguas, anclajes + aguas), Ids(salida, "in"));
        Assert.Contains("Recordatorio de anclaje, horario 4", salida);
        Assert.Equal(4, PlayerPrefs.GetInt("cantidad_info_anclaje"));
        // anclaje times are stored with wider spacing than comida's "8 : 30".
        Assert.Equal("22  :  00", PlayerPrefs.GetString("info_anclaje4"));
        Assert.Equal("reactivacion exitosa", Texto("cartel"));
    }

    [Fact]
    public void LaInfoListaLosHorariosYLaPapeleraLosCancela()
    {
        Configurar("horario", "7:00", "23:00");
        Correr("tap okButtonForm");
        Configurar("comida", "8:30", "21:00");
        Correr("tap okButtonForm", "wait 3", "tap info_comida");
        Assert.Equal("Comidas", Texto("cartelInfoTitulo"));
        // The info panel lists each stored time with its label; for horario the labels are the two
        // named slots.
        Assert.Equal("horario 1  8 : 30\nhorario 2  21 : 00\n", Texto("cartelInfoTexto"));
        Correr("tap info_horario");
        Assert.Equal("Horarios", Texto("cartelInfoTitulo"));
        Assert.Equal(" Levantarse 7 : 00\n acostarse 23 : 00\n", Texto("cartelInfoTexto"));
        Correr("tap okAceptMsj");
        Assert.Null(Objeto("cartelInfo"));
        int desde = PlayerPrefs.GetInt("inicio_notification_number_horario"), hasta = PlayerPrefs.GetInt("fin_notification_number_horario");
        // The trash button cancels exactly horario's stored range and empties its saved times.
        Assert.Equal(Enumerable.Range(desde, hasta - desde), Ids(Correr("tap trashHorario"), "cancelled"));
        Assert.Equal("Su configuración se ha \n eliminado", Texto("cartel"));
        Assert.Equal("", PlayerPrefs.GetString("info_levantarse"));
    }
}
