// The editor's side: each scene and prefab of the app, built in code with the objects, names and
// tags that the scripts look up. Positions only keep tappable objects apart; nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    static GameObject Obj(string nombre, float x = 0, float y = 0, GameObject padre = null, string tag = "Untagged", bool activo = true)
    {
        var go = new GameObject(nombre) { tag = tag };
        go.transform.parent = padre?.transform;
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(activo);
        return go;
    }

    /// <summary>
    /// A tappable object. The collider box is ancho wide and 0.15 high, and a tap counts when it
    /// lands within half of that from the object's centre. A default button at x 0 therefore
    /// answers taps from -0.075 to 0.075.
    /// </summary>
    static GameObject Boton(string nombre, float x, float y, GameObject padre = null, string tag = "Untagged", float ancho = 0.15f)
    {
        var go = Obj(nombre, x, y, padre, tag);
        go.AddComponent<Collider>().size = new Vector3(ancho, 0.15f, 0.1f);
        return go;
    }

    /// <summary>
    /// Puts the TextMesh on an object of its own, so the console's set and show commands can reach
    /// the text by that object's name.
    /// </summary>
    static TextMesh Texto(string nombre, string texto, float x = 0, float y = 0, GameObject padre = null)
    {
        var malla = Obj(nombre, x, y, padre).AddComponent<TextMesh>();
        malla.text = texto;
        return malla;
    }

    /// <summary>
    /// Writes a public field of the script, chosen by name, for fields numbered like texto1Mesh
    /// that are filled in loops. Type.GetField returns null for a name the class lacks, so such a
    /// name throws NullReferenceException while the scene is built.
    /// </summary>
    static void Poner(object componente, string campo, object valor) => componente.GetType().GetField(campo).SetValue(componente, valor);

    static AudioSource Audio(GameObject go) => go.AddComponent<AudioSource>();

    public static void Registrar()
    {
        Engine.Scene("loading", () => Obj("loading").AddComponent<loading>());
        Engine.Scene("mainMenu", MainMenu);
        Engine.Scene("video", () => Obj("videoScheduler").AddComponent<videoScheduler>());
        Engine.Scene("notificaciones", Notificaciones);
        // A foreach variable is fresh on each pass, so each of the four builders keeps its own
        // tipo. One builder serves the anclaje, comida, agua and horario screens.
        foreach (var tipo in new[] { "anclaje", "comida", "agua", "horario" })
            Engine.Scene(tipo, () => Configurar(tipo));
        Engine.Scene("game", Game);
        Engine.Scene("game2", Game2);
        Engine.Scene("peso", Peso);
        Engine.Scene("corazon", Corazon);
        Engine.Scene("preguntas", Preguntas);
        Engine.Scene("recetas", Recetas);
        Engine.Scene("monedas", Monedas);
    }

    static void MainMenu()
    {
        // application starts inactive, so only the form can be tapped until scheduler switches the
        // menu on.
        var menu = Obj("scheduler").AddComponent<scheduler>();
        menu.application = Obj("application", activo: false);
        string[] secciones = { "notificaciones", "game", "game2", "peso", "corazon", "preguntas", "recetas", "monedas" };
        // Lays the buttons out in two columns at x -0.3 and 0.3, one row every 0.2 down from 0.8;
        // for example, i = 5 gives x 0.3 and y 0.4. Each button's name is the scene that scheduler
        // loads when it is tapped.
        for (int i = 0; i < secciones.Length; i++)
            Boton(secciones[i], -0.3f + 0.6f * (i % 2), 0.8f - 0.2f * (i / 2), menu.application);
        string[] videos = { "anclaje", "relax", "entrevista", "tips" };
        // These buttons are tagged video, so scheduler stores the name in the video pref and loads
        // the video scene instead of a scene of that name. The four sit on one row at x -0.45,
        // -0.15, 0.15 and 0.45.
        for (int i = 0; i < videos.Length; i++)
            Boton(videos[i], -0.45f + 0.3f * i, -0.2f, menu.application, "video");
        var logo = Obj("logo", 0, -0.6f, menu.application);
        logo.AddComponent<SpriteRenderer>();
        logo.AddComponent<botonMovement>();
        logo.AddComponent<cicamaZoomInOut>();
        logo.AddComponent<u>();
        logo.AddComponent<sortinlayer>();
        logo.AddComponent<botonAR>();
        Obj("letras", 0, -0.8f, menu.application).AddComponent<letrasCartelScale>();

        menu.formulario = Obj("formulario");
        var form = menu.formulario.AddComponent<formularioOriginal>();
        form.schedulerJS = menu;
        string[] campos = { "nombre", "apellido", "celular", "email" };
        // i starts at 1 because the form's fields are numbered texto1Mesh to texto4Mesh. The
        // fields land at y 0.3, 0, -0.3 and -0.6.
        for (int i = 1; i <= 4; i++)
        {
            var campo = Boton(campos[i - 1] + "Text", 0, 0.6f - 0.3f * i, menu.formulario, ancho: 0.6f);
            // The text is a child of its button at the same point and has no collider of its own,
            // so a tap on the field meets the button's box.
            var malla = Texto(campos[i - 1], "---", 0, 0.6f - 0.3f * i, campo);
            Poner(form, "texto" + i + "Mesh", malla);
            Poner(form, "texto" + i + "MeshGo", malla.gameObject);
        }
        form.okButton = Boton("okButtonForm", 0, -0.9f, menu.formulario);
    }

    static void Notificaciones()
    {
        // All three scripts share one object, so a message sent to it reaches each of them that
        // has a method of that name.
        var go = Obj("notificationScheduler");
        var menu = go.AddComponent<notificationScheduler>();
        go.AddComponent<AnclajeScheduler>().isFromUI = false;
        go.AddComponent<notificationCreator>();
        string[] tipos = { "Anclaje", "Comida", "Agua", "Horario" };
        // One row per reminder type, at y 0.7, 0.4, 0.1 and -0.2. Each row has the type's button,
        // trash and info buttons at x -0.4, 0 and 0.4, and the info names are lower case, as in
        // info_agua.
        for (int i = 0; i < 4; i++)
        {
            float y = 0.7f - 0.3f * i;
            Boton("boton" + tipos[i], -0.4f, y);
            Boton("trash" + tipos[i], 0, y);
            Boton("info_" + tipos[i].ToLower(), 0.4f, y);
        }
        Boton("botonReactivar", 0, -0.6f);
        menu.cartelMesh = Texto("cartel", "");
        menu.cartel = menu.cartelMesh.gameObject;
        menu.cartel.SetActive(false);
        // cartelInfo starts inactive, and its children with it, so its texts and okAceptMsj can't
        // be found or tapped until it is shown.
        menu.cartelInfo = Obj("cartelInfo", activo: false);
        menu.cartelInfoTituloText = Texto("cartelInfoTitulo", "", 0, 0.3f, menu.cartelInfo);
        menu.cartelInfoText = Texto("cartelInfoTexto", "", 0, 0, menu.cartelInfo);
        Boton("okAceptMsj", 0, -0.9f, menu.cartelInfo);
    }

    static void Configurar(string tipo)
    {
        // All four types build an object with this same name, holding the scheduler and the
        // notificationCreator beside it.
        var go = Obj("AnclajeScheduler");
        var anclaje = go.AddComponent<AnclajeScheduler>();
        anclaje.tipoNotificacion = tipo;
        go.AddComponent<notificationCreator>();
        // The count is a TextMesh on the tappable button itself, so the console's set cantidad
        // writes the text shown on that button.
        anclaje.cantidadMesh = Boton("cantidad", 0, 0.85f, tag: "form").AddComponent<TextMesh>();
        anclaje.cantidadMesh.text = "--";
        Boton("okEnableAnclaje", 0.4f, 0.85f);
        anclaje.okButton = Boton("okButtonForm", 0, -0.9f);
        // Builds six slots at y 0.5, 0.25, 0, -0.25, -0.5 and -0.75. Each slot starts inactive,
        // with its hour and minute texts as children, and the fields anclaje1, hora1Mesh and so on
        // are filled by name.
        for (int i = 1; i <= 6; i++)
        {
            float y = 0.75f - 0.25f * i;
            var slot = Obj("anclaje" + i, 0, y, activo: false);
            Poner(anclaje, "anclaje" + i, slot);
            Poner(anclaje, "hora" + i + "Mesh", Obj("hora" + i, -0.4f, y, slot).AddComponent<Text>());
            Poner(anclaje, "minutos" + i + "Mesh", Obj("minutos" + i, -0.2f, y, slot).AddComponent<Text>());
            if (tipo == "agua")
                foreach (var letra in new[] { "a", "b", "c" })
                {
                    // On the water screen only, each slot gets three glasses named like 2b, at x
                    // 0.2, 0.4 and 0.6, since letra[0] - 'a' + 1 gives 1, 2 and 3. Each glass gets
                    // a sprite of its own for vaso.llenar to show.
                    var vaso = Boton(i + letra, 0.2f * (letra[0] - 'a' + 1), y, slot, "vaso");
                    vaso.AddComponent<SpriteRenderer>();
                    vaso.AddComponent<vaso>().lleno = new Sprite();
                }
        }
        anclaje.cartel = Obj("cartel", activo: false);
        var fuegos = anclaje.cartel.AddComponent<cartelScheduler>();
        // Adds seven inactive firework objects at x 0.1 to 0.7 under the hidden cartel, bound to
        // fireWorks1 to fireWorks7.
        for (int i = 1; i <= 7; i++)
            Poner(fuegos, "fireWorks" + i, Obj("fireWorks" + i, 0.1f * i, 0.5f, anclaje.cartel, activo: false));
    }

    static GameObject PopUp(string nombre)
    {
        var popUp = Obj(nombre);
        popUp.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        popUp.AddComponent<popUp>().timer = Texto("timer", "", 0, 0.2f, popUp);
        // Each button keeps its x and moves to y -0.3 and z -1. A raycast picks the containing
        // collider with the lowest z, so the popup's buttons win over any other box at the same
        // point.
        foreach (var boton in new[] { Boton("boton_acept", -0.3f, -0.3f, popUp), Boton("boton_cancel", 0.3f, -0.3f, popUp) })
            boton.transform.localPosition = new Vector3(boton.transform.localPosition.x, -0.3f, -1);
        return popUp;
    }

    static void Game()
    {
        var go = Obj("gameScheduler");
        var juego = go.AddComponent<gameScheduler>();
        juego.bichoSchedulerJS = go.AddComponent<bichoScheduler>();
        juego.audioJs = Audio(go);
        juego.audioJs2 = Audio(go);
        juego.contadorText = Texto("contador", "0", 0, 0.9f);
        // Makes nine food prefabs: the three junk foods carry the chatarra tag, and the six
        // vegetables stay Untagged.
        foreach (var nombre in new[] { "hamburguesa", "papas", "cocacola", "vegetal1", "vegetal2", "vegetal3", "vegetal4", "vegetal5", "vegetal6" })
        {
            var bicho = Boton(nombre, 0, 0, tag: nombre.StartsWith("vegetal") ? "Untagged" : "chatarra", ancho: 0.1f);
            // The sprites live on a child object, and bichoMovement.son points at that child's
            // script. Instantiate copies the child too and points the copy's son at the copy's own
            // child.
            var son = Obj("son", 0, 0, bicho);
            var hijo = son.AddComponent<bichoMovementSon>();
            hijo.spRenderer = son.AddComponent<SpriteRenderer>();
            hijo.sprite1 = new Sprite();
            hijo.sprite2 = new Sprite();
            bicho.AddComponent<bichoMovement>().son = hijo;
            // Prefab takes the object and its child out of the scene, so only copies of it can
            // ever be active.
            Engine.Prefab(nombre, bicho);
        }
        foreach (var nombre in new[] { "masuno", "menosuno" })
        {
            // Makes the +1 and -1 texts, shrunk to a twentieth and kept as prefabs.
            var numero = Texto(nombre, nombre == "masuno" ? "+1" : "-1").gameObject;
            numero.transform.localScale = new Vector3(0.05f, 0.05f, 1);
            numero.AddComponent<number>();
            Engine.Prefab(nombre, numero);
        }
        Engine.Prefab("popUp", PopUp("popUp"));
    }

    static void Game2()
    {
        var go = Obj("gameScheduler");
        var juego = go.AddComponent<game2Scheduler>();
        juego.cigarroSchedulerJS = go.AddComponent<cigarroScheduler>();
        juego.audioJs = Audio(go);
        juego.audioJs2 = Audio(go);
        juego.timerText = Texto("reloj", "00:00", 0, 0.9f);
        // A trigger box 4 wide and 1.5 high centred at y -0.5; an object whose box overlaps it,
        // and the zone itself, get OnTriggerEnter and OnTriggerExit. At z 1 it lies behind
        // cigarettes built at z 0, so a tap on a cigarette inside it still hits the cigarette.
        var zona = Obj("zonaFuego");
        zona.transform.position = new Vector3(0, -0.5f, 1);
        var caja = zona.AddComponent<Collider>();
        caja.isTrigger = true;
        caja.size = new Vector3(4, 1.5f, 1);

        var cigarro = Obj("cigarro", tag: "cigarros");
        cigarro.transform.rotation = Quaternion.Euler(0, 0, -90);
        cigarro.AddComponent<Collider>().size = new Vector3(0.1f, 0.04f, 0.1f);
        var mov = cigarro.AddComponent<cigarroMov>();
        mov.spRenderer = cigarro.AddComponent<SpriteRenderer>();
        mov.sprite1 = new Sprite();
        mov.sprite2 = new Sprite();
        mov.audioJs = Audio(cigarro);
        Engine.Prefab("cigarro", cigarro);
        var gusano = Obj("gusano");
        var animado = gusano.AddComponent<gusano>();
        animado.spRenderer = gusano.AddComponent<SpriteRenderer>();
        animado.sprite1 = new Sprite();
        animado.sprite2 = new Sprite();
        Engine.Prefab("gusano", gusano);
        foreach (var fuego in new[] { "fuegoIni", "fuegoMedio", "fuegoEnd", "fuegoExplotion" })
        {
            var llama = Obj(fuego);
            llama.AddComponent<SpriteRenderer>();
            Engine.Prefab(fuego, llama);
        }
        Engine.Prefab("popUpG2", PopUp("popUpG2"));
    }

    static void Peso()
    {
        var peso = Obj("dineroScheduler").AddComponent<dineroScheduler>();
        string[] campos = { "altura", "peso", "edad" };
        // Builds three fields, altura, peso and edad, at y 0.7, 0.5 and 0.3, each text placed at
        // its own button's height. Only the first two also get a texto-MeshGo field.
        for (int i = 1; i <= 3; i++)
        {
            var campo = Boton(campos[i - 1] + "Text", 0, 0.9f - 0.2f * i, ancho: 0.5f);
            var malla = Texto(campos[i - 1], "", 0, campo.transform.position.y, campo);
            Poner(peso, "texto" + i + "Mesh", malla);
            if (i < 3)
                Poner(peso, "texto" + i + "MeshGo", malla.gameObject);
        }
        // hombreBoton and mujerBoton take the taps. hombre and mujer are separate objects without
        // colliders, and only hombre starts active.
        Boton("hombreBoton", -0.3f, 0.1f);
        Boton("mujerBoton", 0.3f, 0.1f);
        peso.hombre = Obj("hombre", -0.3f, 0);
        peso.mujer = Obj("mujer", 0.3f, 0, activo: false);
        // One button is bound to both boton and okButton.
        peso.boton = peso.okButton = Boton("okButtonForm", 0, -0.9f);
        peso.cartel = Obj("cartel", activo: false);
        peso.imcText = Texto("imc", "", 0, -0.2f, peso.cartel);
        peso.categoriaText = Texto("categoria", "", 0, -0.3f, peso.cartel);
        peso.msj = Texto("msj", "", 0, -0.4f, peso.cartel);
        peso.first_msj = Texto("first_msj", "", 0, -0.5f, peso.cartel);
        peso.second_msj = Texto("second_msj", "", 0, -0.6f, peso.cartel);
    }

    static void Corazon()
    {
        var go = Obj("heartScheduler");
        var corazon = go.AddComponent<heartScheduler>();
        go.AddComponent<backToMenu>();
        // Twelve bars stacked from y 0.78 down to -0.54. The first eleven are progress1 to
        // progress11 and the last is progressCircle, each bound to the heartScheduler field of the
        // same name. An x scale of 0 keeps them empty until startProgress makes them grow.
        for (int i = 1; i <= 12; i++)
        {
            var barra = Obj(i <= 11 ? "progress" + i : "progressCircle", -0.5f, 0.9f - 0.12f * i);
            barra.transform.localScale = new Vector3(0, 1, 1);
            barra.AddComponent<progressBar>();
            Poner(corazon, barra.name, barra);
        }
        var porcentaje = Obj("percentaje", 0.5f, -0.7f);
        corazon.percentaje = porcentaje.AddComponent<percentajeNumber>();
        corazon.percentaje.totalText = porcentaje.AddComponent<TextMesh>();
        // A back button whose boton script holds mainMenu in previousLevel.
        Boton("back", -0.8f, -0.9f).AddComponent<boton>().previousLevel = "mainMenu";
    }

    static void Preguntas()
    {
        var preguntas = Obj("preguntasScheduler").AddComponent<preguntasScheduler>();
        preguntas.pregs = Obj("pregs");
        preguntas.popUpAnswer = Obj("popUpAnswer", activo: false);
        // The answer panel lies at z 1 with a 4 by 4 box covering the screen. While it is shown, a
        // tap hits it only where no collider at a lower z, such as a question button, contains the
        // point.
        preguntas.popUpAnswer.transform.position = new Vector3(0, 0, 1);
        preguntas.popUpAnswer.AddComponent<Collider>().size = new Vector3(4, 4, 0.1f);
        // Builds seventeen questions, one every 0.1 from y 0.75 down to -0.85, with each button's
        // height cut to 0.08 so neighbours don't overlap. Each answer is an inactive text under
        // the panel, bound to answer1 to answer17.
        for (int i = 1; i <= 17; i++)
        {
            Boton("preg" + i, 0, 0.85f - 0.1f * i, preguntas.pregs, ancho: 1).GetComponent<Collider>().size.y = 0.08f;
            var respuesta = Texto("answer" + i, "respuesta " + i, 0, 0.5f, preguntas.popUpAnswer).gameObject;
            respuesta.SetActive(false);
            Poner(preguntas, "answer" + i, respuesta);
        }
        Boton("back", -0.8f, -0.9f);
    }

    static void Recetas()
    {
        var selector = Obj("comidaSelector").AddComponent<comidaSelector>();
        string[] comidas = { "desayuno", "almuerzo", "cena" };
        // The desayuno, almuerzo and cena buttons sit at y 0.5, 0.1 and -0.3, tagged comida and
        // bound to the selector's fields of those names.
        for (int i = 0; i < 3; i++)
            Poner(selector, comidas[i], Boton(comidas[i], 0, 0.5f - 0.4f * i, tag: "comida", ancho: 0.5f));
        selector.selector = Obj("selector", activo: false);
        var consejos = Obj("consejos", 0, 0, selector.selector).AddComponent<selectorConsejos>();
        consejos.panel = Obj("panel", 0, 0.8f, selector.selector);
        Boton("flecha", 0, -0.8f, selector.selector);
        selector.inferior = Obj("inferior", 0, -0.9f, activo: false);
        selector.spriteTele = Obj("spriteTele", 0, 0.9f, activo: false);
        // Makes eight full-width prefabs, comida1 to comida8, tagged tipoComidas.
        for (int i = 1; i <= 8; i++)
            Engine.Prefab("comida" + i, Boton("comida" + i, 0, 0, tag: "tipoComidas", ancho: 1));
    }

    static void Monedas()
    {
        Obj("ninja", 0, -0.5f).AddComponent<mov>().cam = Camera.main;
        for (int i = 1; i <= 3; i++)
        {
            // Places three coins at x -0.5, 0 and 0.5 on y 0.5, each with its own Animator in the
            // animation field.
            var moneda = Obj("moneda" + i, -0.5f + 0.5f * (i - 1), 0.5f).AddComponent<Moneda>();
            moneda.animation = moneda.gameObject.AddComponent<Animator>();
        }
    }
}
