/*
 * Checks the start-up flow: splash, registration form, main menu buttons, blinking logo and the
 * video screen's timed return. Prueba's constructor starts the example before each test, so the
 * first two tests see the state it leaves, while the later ones register first through Registrarse
 * so the menu skips the form.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Prueba
{
    [Fact]
    public void ElSplashMarcaElInicioYPasaAlMenu()
    {
        // No command runs here: the splash has already stored inicio and given way to the
        // scheduler.
        Assert.Equal(1, PlayerPrefs.GetInt("inicio"));
        Assert.NotNull(Objeto("scheduler"));
        Assert.Null(Objeto("loading"));
    }

    [Fact]
    public void ElFormularioGuardaLosCamposYMuestraElMenu()
    {
        var form = Objeto("formulario").GetComponent<formularioOriginal>();
        Assert.Null(Objeto("application"));
        Correr("tap nombreText", "type Ana", "tap apellidoText", "type Paz", "tap celularText", "type 5551234");
        Assert.Equal("Paz", form.texto2Mesh.text);
        // A filled field stops blinking: once its last half second is over, its text stays shown.
        Correr("wait 0.5");
        // Four checks 0.3 seconds apart cover more than one blink, so a field still blinking would
        // be missing in at least one of them.
        for (int i = 0; i < 4; i++)
        {
            Correr("wait 0.3");
            Assert.NotNull(Objeto("apellido"));
        }
        // The OK button appears only once all four fields hold text.
        Assert.Null(Objeto("okButtonForm"));
        Correr("tap emailText", "type ana@example.org");
        Assert.NotNull(Objeto("okButtonForm"));
        Correr("tap okButtonForm");
        Assert.Equal(new[] { "Ana", "Paz", "5551234", "ana@example.org" }, new[] { "nombre", "apellido", "celular", "email" }.Select(PlayerPrefs.GetString));
        Assert.Equal(1, PlayerPrefs.GetInt("formularioInicial"));
        Assert.Null(Objeto("formulario"));
        Assert.NotNull(Objeto("application"));
        // dateInstaled must hold a date that DateTime can parse in the current culture.
        Assert.True(DateTime.TryParse(PlayerPrefs.GetString("dateInstaled"), out _));
    }

    [Fact]
    public void ElMenuSaltaElFormularioYAbreCadaBoton()
    {
        Registrarse();
        var instalado = PlayerPrefs.GetString("dateInstaled");
        Correr("load mainMenu", "wait 0.02");
        Assert.Null(Objeto("formulario"));
        Assert.NotNull(Objeto("application"));
        // Reloading the menu after registering neither shows the form again nor rewrites the
        // install date.
        Assert.Equal(instalado, PlayerPrefs.GetString("dateInstaled"));
        // The trailing "\n" keeps "load game2" from also matching.
        Assert.Contains("load game\n", Correr("tap game"));
        Correr("load mainMenu", "wait 0.02");
        Assert.Contains("load video\n", Correr("tap entrevista"));
        Assert.Equal("entrevista", PlayerPrefs.GetString("video"));
        Assert.Equal("mainMenu", PlayerPrefs.GetString("levelToBack"));
    }

    [Fact]
    public void ElLogoParpadeaCadaMedioSegundo()
    {
        Registrarse();
        var logo = Objeto("logo").GetComponent<Renderer>();
        // Samples the renderer four times at half-second steps; the expected array built from
        // visto[1] accepts either starting state but requires strict alternation.
        var visto = Enumerable.Range(0, 4).Select(_ => { Correr("wait 0.5"); return logo.enabled; }).ToArray();
        Assert.Equal(new[] { !visto[1], visto[1], !visto[1], visto[1] }, visto);
    }

    [Fact]
    public void ElVideoVuelveAlNivelGuardadoTrasSuDuracion()
    {
        PlayerPrefs.SetString("video", "anclaje");
        PlayerPrefs.SetString("levelToBack", "recetas");
        // At 48 seconds the video is still playing; two more seconds load the stored level and
        // reset levelToBack to mainMenu, while escape goes to the menu at once.
        Correr("load video", "wait 48");
        Assert.NotNull(Objeto("videoScheduler"));
        Assert.Contains("load recetas\n", Correr("wait 2"));
        Assert.Equal("mainMenu", PlayerPrefs.GetString("levelToBack"));
        Assert.Equal(1, PlayerPrefs.GetInt("backfromApp"));
        Assert.Contains("load mainMenu\n", Correr("load video", "key escape"));
    }
}
