/*
 * Drives the two mini-games through the console commands inherited from Prueba and checks what
 * they show: the scoring game's counter, markers, pop-up and end of round, and the burning
 * cigarette's fire stages, clock and explosion. Each test loads its scene, advances time with
 * "wait" commands and reads objects back by name, tag or component. EsperarFuego is shared by both
 * cigarette tests and has to run after "load game2".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JuegosTests : Prueba
{
    /// <summary>
    /// Gathers every active object that has a bichoMovement, so the tests can compare which
    /// creatures exist before and after a pause without relying on their names.
    /// </summary>
    static GameObject[] Bichos() => Engine.Activos().Where(g => g.GetComponent<bichoMovement>() != null).ToArray();

    [Fact]
    public void ElJuegoSumaChatarraRestaVegetalesYTerminaALos25Segundos()
    {
        Correr("load game", "wait 3");
        // First throws if no creature whose name starts with "vegetal" has appeared within the
        // three seconds.
        var vegetal = Bichos().First(b => b.name.StartsWith("vegetal"));
        Correr("tap " + vegetal.name);
        // A vegetable takes one point off, so the counter goes from 0 to -1; the chatarra tap
        // below brings it back to 0.
        Assert.Equal("-1", Texto("contador"));
        Assert.NotNull(Objeto("menosuno(Clone)"));
        var chatarra = GameObject.FindGameObjectsWithTag("chatarra")[0];
        float y = chatarra.transform.position.y;
        Correr("tap " + chatarra.name);
        Assert.Equal("0", Texto("contador"));
        // The +1 marker appears 0.2 above the tapped piece's height, compared to three decimal
        // places.
        Assert.Equal(y + 0.2f, Objeto("masuno(Clone)").transform.position.y, 3);
        Correr("wait 0.6");
        // Unity's overloaded == makes destroyed objects equal null, so this checks both tapped
        // creatures were removed within 0.6 seconds.
        Assert.True(chatarra == null && vegetal == null);

        // 3 + 0.6 + 22 seconds passes the 25-second mark; while the pop-up is up, a tap must
        // neither score nor let new creatures appear.
        Correr("wait 22");
        Assert.NotNull(Objeto("popUp(Clone)"));
        var quedan = Bichos();
        Correr("tap " + quedan.First(b => b.tag == "chatarra").name, "wait 1");
        Assert.Equal("0", Texto("contador"));
        Assert.Empty(Bichos().Except(quedan));

        // Accepting closes the pop-up and starts a new round: new creatures appear and a chatarra
        // tap scores 1.
        Correr("tap boton_acept", "wait 2");
        Assert.Null(Objeto("popUp(Clone)"));
        Assert.NotEmpty(Bichos().Except(quedan));
        Correr("tap " + GameObject.FindGameObjectsWithTag("chatarra")[0].name);
        Assert.Equal("1", Texto("contador"));
        // Another 24 seconds ends that round too; cancelling then returns to the main menu and
        // leaves backfromApp at 1.
        Assert.Contains("load mainMenu", Correr("wait 24", "tap boton_cancel"));
        Assert.Equal(1, PlayerPrefs.GetInt("backfromApp"));
    }

    /// <summary>Waits for the first cigarette to reach the fire zone and names it "cigarroQuemado".</summary>
    GameObject EsperarFuego()
    {
        // Polls in 0.1-second steps, at most 300 times (30 seconds), until a step prints "entra
        // colision"; the cigarette below y 0.3 is taken as the one in the fire.
        for (int i = 0; i < 300 && !Correr("wait 0.1").Contains("entra colision"); i++) { }
        var cigarro = GameObject.FindGameObjectsWithTag("cigarros").First(c => c.transform.position.y < 0.3f);
        // The fixed name lets the drag command address this cigarette.
        cigarro.name = "cigarroQuemado";
        return cigarro;
    }

    [Fact]
    public void ElCigarroEnElFuegoSeQuemaYExplota()
    {
        Correr("load game2", "wait 0.5");
        Assert.Equal("00:00", Texto("reloj"));
        var cigarro = EsperarFuego();
        float y = cigarro.transform.position.y;
        // At 1.9 seconds in the fire the first stage is still shown; 0.2 seconds later it has been
        // replaced by the middle stage.
        Correr("wait 1.9");
        Assert.Equal(y, cigarro.transform.position.y);
        Assert.NotNull(Objeto("fuegoIni(Clone)"));
        Assert.Null(Objeto("fuegoMedio(Clone)"));
        Correr("wait 0.2");
        Assert.NotNull(Objeto("fuegoMedio(Clone)"));
        Assert.Null(Objeto("fuegoIni(Clone)"));
        Correr("wait 2");
        Assert.NotNull(Objeto("fuegoEnd(Clone)"));
        Correr("wait 2");
        Assert.NotNull(Objeto("fuegoExplotion(Clone)"));
        Correr("wait 1.1");
        var reloj = Texto("reloj");
        // The exact time before the fire varies, so the clock is matched loosely, between 00:02
        // and 00:09.
        Assert.Matches("^00:0[2-9]$", reloj);
        Assert.Equal("Tiempo:" + reloj, Texto("timer"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("cigarros"));
        // Eight more seconds leave the clock unchanged and no cigarettes come back, so the game
        // has stopped.
        Correr("wait 8");
        Assert.Equal(reloj, Texto("reloj"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("cigarros"));
        Assert.Contains("load game2", Correr("tap boton_acept"));
    }

    [Fact]
    public void ElCigarroSacadoDelFuegoVuelveACaer()
    {
        Correr("load game2");
        var cigarro = EsperarFuego();
        Correr("wait 1");
        Assert.NotNull(Objeto("fuegoIni(Clone)"));
        // Dragging 100 upward lifts the cigarette above 0.3 and removes its fire; 0.2 seconds
        // later it is lower again, falling.
        Correr("drag cigarroQuemado 0 100");
        float y = cigarro.transform.position.y;
        Assert.True(y > 0.3f);
        Assert.Null(Objeto("fuegoIni(Clone)"));
        Correr("wait 0.2");
        Assert.True(cigarro.transform.position.y < y);
    }
}
