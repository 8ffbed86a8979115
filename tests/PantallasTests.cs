/*
 * Covers the smaller screens: the weight form and its body-mass index, the sex buttons, the heart
 * progress bars, the question list, recipe cards and spinning coins. Pesar types only the weight
 * and confirms, so height and age must already be typed or stored. Barra reads a bar's horizontal
 * scale, which is how the bars show progress.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PantallasTests : Prueba
{
    void Pesar(string peso) => Correr("tap pesoText", "type " + peso, "tap okButtonForm");

    [Fact]
    public void ElPesoCalculaElIndiceYSigueLosCambios()
    {
        // 70 kg at 175 cm gives 70 / 1.75² = 70 / 3.0625 ≈ 22.857, shown as 22.86 and falling in
        // the normal band.
        Correr("load peso", "tap alturaText", "type 175", "tap edadText", "type 30", "tap pesoText", "type 70", "tap okButtonForm");
        Assert.Equal("22.86", Texto("imc"));
        Assert.Equal("Normal", Texto("categoria"));
        Assert.StartsWith("De ahora en mas", Texto("first_msj"));
        Assert.Equal(new[] { 175, 30, 70 }, new[] { "altura", "edad", "pesoInitialized" }.Select(PlayerPrefs.GetInt));
        Assert.True(DateTime.TryParse(PlayerPrefs.GetString("DateInitialized"), out _));
        Assert.Null(Objeto("okButtonForm"));

        Correr("load peso", "wait 0.02");
        Assert.Equal("175", Texto("altura"));
        Assert.Equal("30", Texto("edad"));
        // Each change is measured from the previous weighing: 72 against 70 gives "+2kg" in red,
        // then 69 against 72 gives "-3kg" in green.
        Pesar("72");
        Assert.Equal("+2kg", Texto("msj"));
        Assert.Equal(1f, Objeto("msj").GetComponent<TextMesh>().color.r);
        Assert.StartsWith("Cuando iniciaste", Texto("first_msj"));
        Correr("load peso");
        Pesar("69");
        Assert.Equal("-3kg", Texto("msj"));
        Assert.Equal(1f, Objeto("msj").GetComponent<TextMesh>().color.g);
    }

    [Fact]
    public void LasCategoriasCortanEn18_5_25y30()
    {
        Correr("load peso", "tap alturaText", "type 200", "tap edadText", "type 40");
        // At 2 m the index is weight / 4: 73→18.25, 74→18.5, 99→24.75, 100→25, 119→29.75, 120→30,
        // so each cut value itself counts in the upper band; reloading resets the screen between
        // weighings.
        var categorias = new[] { "73", "74", "99", "100", "119", "120" }.Select(p => { Pesar(p); var categoria = Texto("categoria"); Correr("load peso"); return categoria; }).ToArray();
        Assert.Equal(new[] { "Peso inferior al normal", "Normal", "Normal", "Peso superior al normal", "Peso superior al normal", "Obesidad" }, categorias);
    }

    [Fact]
    public void LosBotonesDeSexoCambianLaMarca()
    {
        Correr("load peso", "tap mujerBoton");
        Assert.Null(Objeto("hombre"));
        Assert.NotNull(Objeto("mujer"));
        Correr("tap hombreBoton");
        Assert.NotNull(Objeto("hombre"));
        Assert.Null(Objeto("mujer"));
    }

    static float Barra(string nombre) => Objeto(nombre).transform.localScale.x;

    [Fact]
    public void ElCorazonLlenaCadaBarraConSuParte()
    {
        // An install twelve hours back puts the bars partway; right after loading only the first
        // bar has started.
        PlayerPrefs.SetString("dateInstaled", DateTime.Now.AddHours(-12).ToString());
        Correr("load corazon", "wait 0.2");
        Assert.True(Barra("progress1") > 0);
        Assert.Equal(0, Barra("progress2"));
        int antes = int.Parse(Texto("percentaje").TrimEnd('%'));
        Correr("wait 5");
        Assert.InRange(antes, 1, 9);
        // Five seconds later the percentage has climbed from 1–9 into 10–11.
        Assert.InRange(int.Parse(Texto("percentaje").TrimEnd('%')), 10, 11);
        // Expected circle scale is 0.5 / 90 × 0.5 + 0.1 ≈ 0.1028, compared to three decimals.
        Assert.Equal(0.5f / 90 * 0.5f + 0.1f, Barra("progressCircle"), 3);
        // Scales are rounded to four decimals: the first two bars full, the third half, the fourth
        // a quarter, the eleventh barely started.
        Assert.Equal(new[] { 1, 1, 0.5f, 0.25f, 0.0003f }, new[] { "progress1", "progress2", "progress3", "progress4", "progress11" }.Select(Barra).Select(x => (float)Math.Round(x, 4)));
        Assert.Contains("load mainMenu", Correr("tap back"));
        Assert.Contains("load mainMenu", Correr("load corazon", "key escape"));
    }

    [Fact]
    public void LasPreguntasMuestranYCierranSuRespuesta()
    {
        // Tapping a question swaps it for its answer, and back swaps them again.
        Correr("load preguntas", "tap preg3");
        Assert.NotNull(Objeto("answer3"));
        Assert.Null(Objeto("preg3"));
        Correr("tap back");
        Assert.Null(Objeto("answer3"));
        Assert.NotNull(Objeto("preg3"));
        // With an answer open, escape closes its pop-up instead of leaving the screen.
        Correr("tap preg17", "key escape");
        Assert.Null(Objeto("popUpAnswer"));
        // This tap takes two numbers instead of an object name; it closes answer 5 and leaves the
        // question list shown.
        Correr("tap preg5", "tap 0.9 -0.95");
        Assert.Null(Objeto("answer5"));
        Assert.NotNull(Objeto("pregs"));
        Assert.Contains("load mainMenu", Correr("tap back"));
        Assert.Contains("load mainMenu", Correr("load preguntas", "key escape"));
    }

    [Fact]
    public void LasRecetasPasanTarjetasYAbrenSuVideo()
    {
        // Choosing a meal type stores it, hides desayuno and shows eight cards tagged tipoComidas.
        Correr("load recetas", "tap almuerzo");
        Assert.Equal("almuerzo", PlayerPrefs.GetString("tipoComida"));
        Assert.Null(Objeto("desayuno"));
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("tipoComidas").Length);
        // Each arrow tap, given 1.5 seconds to move, brings the next card to x -6.3; after eight
        // taps comida1 is back there, so the cards wrap around.
        Correr("tap flecha", "wait 1.5");
        Assert.Equal(-6.3f, Objeto("comida2").transform.position.x, 3);
        for (int i = 0; i < 7; i++)
            Correr("tap flecha", "wait 1.5");
        Assert.Equal(-6.3f, Objeto("comida1").transform.position.x, 3);
        // Tapping a card prints an open command for its link and records comida1 and recetas for
        // the way back.
        Assert.Contains("open https://www.youtube.com/watch?v=VUEhPWW7vfk", Correr("tap comida1"));
        Assert.Null(Objeto("panel"));
        Assert.Equal("comida1", PlayerPrefs.GetString("video"));
        Assert.Equal("recetas", PlayerPrefs.GetString("levelToBack"));
    }

    [Fact]
    public void LasMonedasGiranYVanAlNinja()
    {
        Correr("load monedas", "wait 2.1");
        // After 2.1 seconds each of the three coins has turned.
        Assert.All(Enumerable.Range(1, 3), i => Assert.NotEqual(0, Objeto("moneda" + i).transform.rotation.y));
        // The deboAtraer message pulls coin 2 onto the ninja within a second; dragging the ninja
        // right moves it past x 0.
        Correr("send moneda2 deboAtraer", "wait 1");
        Assert.Equal(Objeto("ninja").transform.position, Objeto("moneda2").transform.position);
        Correr("drag ninja 1 0");
        Assert.True(Objeto("ninja").transform.position.x > 0);
    }
}
