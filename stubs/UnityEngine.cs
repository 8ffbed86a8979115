// Stand-in for the game engine (UnityEngine): objects, components, the frame loop, coroutines,
// messages, input, raycasts and triggers on plain boxes, prefs and level loading, as
// ../shared/DESIGN.md describes them. The screen is the world seen from the front; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public virtual string name { get; set; }

        internal virtual bool Muerto => destruido;

        public static bool operator ==(Object a, Object b)
        {
            bool nuloA = a is null || a.Muerto, nuloB = b is null || b.Muerto;
            return nuloA || nuloB ? nuloA && nuloB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => o is Object x ? this == x : o == null && Muerto;

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (!(obj is null))
                Engine.porDestruir.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be copied here: the cast throws for a component, which Unity
            // would copy along with its object.
            var copia = Engine.Clonar((GameObject)original, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), null);
            copia.name = original.name + "(Clone)";
            return copia;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activo = true;
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objetos.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy => activo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public bool active
        {
            get => activeInHierarchy;
            set => activo = value;
        }

        public void SetActive(bool value) => activo = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is ever called, unlike Unity, which calls Awake at once; Start
            // waits for the next Frame.
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }

        public Component GetComponent(Type type) => componentes.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Llamar(this, methodName, value))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.Activos().FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Activos().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal override bool Muerto => destruido || (!(gameObject is null) && gameObject.destruido);

        internal Component Copiar() => (Component)MemberwiseClone();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
        internal bool iniciado;

        /// <summary>
        /// Unlike Unity, this returns nothing rather than a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var corrutina = new Engine.Corrutina { duenio = this, rutina = routine };
            if (Engine.Avanzar(corrutina))
                Engine.corrutinas.Add(corrutina);
        }
    }

    public class Transform : Component
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // The world position is the parent's plus the local one, ignoring the parent's scale
            // and rotation, which Unity applies. rotation too is the object's own and is not
            // combined with the parent's.
            get => padre is null ? localPosition : padre.position + localPosition;
            set => localPosition = padre is null ? value : value - padre.position;
        }

        public Transform parent
        {
            get => padre;
            set
            {
                var donde = position;
                padre?.hijos.Remove(this);
                padre = value;
                padre?.hijos.Add(this);
                position = donde;
            }
        }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(0.1f, 0.1f, 0.1f);

        /// <summary>
        /// The box is square to the screen and ignores z and the object's scale and rotation, all
        /// of which shape a collider in Unity.
        /// </summary>
        internal bool Contiene(float x, float y, Vector3 medio) =>
            Math.Abs(x - transform.position.x) <= (size.x + medio.x) / 2 && Math.Abs(y - transform.position.y) <= (size.y + medio.y) / 2;
    }

    public class Camera : Component
    {
        /// <summary>
        /// A camera with no object, looking along z from z -10. Unlike Unity, it takes screen
        /// points as world x and y rather than pixels.
        /// </summary>
        public static Camera main = new Camera();

        public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, -10), new Vector3(0, 0, 1));

        public Vector3 ScreenToWorldPoint(Vector3 point) => new Vector3(point.x, point.y, point.z - 10);
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
    }

    // There is no sound here: playing and stopping change nothing that the scripts read.
    public class AudioSource : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds) => segundos = seconds;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // The ray's direction is ignored. It takes the collider whose box contains the
            // origin's x and y with the lowest z, triggers included, and measures distance on z
            // alone.
            var golpe = Engine.Colliders()
                .Where(c => c.Contiene(ray.origin.x, ray.origin.y, default) && c.transform.position.z - ray.origin.z <= maxDistance)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = golpe?.transform };
            return !(golpe is null);
        }
    }

    public static class Time
    {
        // Trigger messages come from the physics step, whose clock runs one step behind the frame's.
        public static float time => (float)(Engine.enFisica ? Engine.tiempo - Engine.Paso : Engine.tiempo);

        /// <summary>
        /// A fixed 0.02 s each frame, where Unity's varies with the frame rate.
        /// </summary>
        public static float deltaTime => Engine.Paso;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static bool abajo, arriba;
        internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        internal static readonly List<Touch> toques = new List<Touch>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && abajo;

        public static bool GetMouseButtonUp(int button) => button == 0 && arriba;

        public static bool GetKeyDown(KeyCode key) => teclas.Contains(key);

        public static int touchCount => toques.Count;

        public static Touch GetTouch(int index) => toques[index];

        public static Touch[] touches => toques.ToArray();
    }

    public enum TouchScreenKeyboardType
    {
        Default,
        ASCIICapable,
        NumberPad
    }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard abierto;
        public string text;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default)
        {
            // The keyboard type is ignored and nothing appears on screen; the console's type
            // command sets the text.
            return abierto = new TouchScreenKeyboard { text = text ?? "" };
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory and are cleared by Engine.Reset, while Unity keeps them on the
        /// device between runs.
        /// </summary>
        internal static readonly SortedDictionary<string, object> datos = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static bool HasKey(string key) => datos.ContainsKey(key);

        public static int GetInt(string key) => datos.TryGetValue(key, out var v) && v is int i ? i : 0;

        public static string GetString(string key) => datos.TryGetValue(key, out var v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => datos[key] = value;

        public static void SetString(string key, string value) => datos[key] = value;
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            if (name == null || !Engine.escenas.ContainsKey(name))
                Debug.Log("Level '" + name + "' couldn't be loaded: no such scene");
            else
            {
                Debug.Log("load " + name);
                Engine.nivel = name;
            }
        }

        /// <summary>
        /// Only prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// Looks up objects given to Engine.Prefab rather than asset files; an unknown path gives
        /// null.
        /// </summary>
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, and again on Reset, so every run draws the same numbers, unlike Unity,
        /// whose seed differs per run.
        /// </summary>
        internal static System.Random azar = new System.Random(0);

        public static float Range(float min, float max) => min + (max - min) * azar.Next(0, 1 << 24) / ((1 << 24) - 1f);

        public static int Range(int min, int max) => azar.Next(min, max);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Atan(float f) => (float)Math.Atan(f);

        public static float Floor(float f) => (float)Math.Floor(f);

        public static float Round(float f) => (float)Math.Round(f);

        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var falta = target - current;
            return falta.magnitude <= maxDistanceDelta ? target : current + falta * (maxDistanceDelta / falta.magnitude);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Eje(float grados, float ex, float ey, float ez)
        {
            double medio = grados * Math.PI / 360;
            float s = (float)Math.Sin(medio);
            return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(medio));
        }

        // Turns about z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Eje(y, 0, 1, 0) * Eje(x, 1, 0, 0) * Eje(z, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    /// <summary>
    /// The editor's and the phone's side of the stand-in: scenes and prefabs registered by the
    /// example, the frame loop, and the touches, keys and keyboard text that it feeds in.
    /// </summary>
    public static class Engine
    {
        public const float Paso = 0.02f;
        internal static double tiempo;
        internal static bool enFisica;
        static int frame;
        internal static string nivel;
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Object> porDestruir = new List<Object>();
        internal static readonly List<Corrutina> corrutinas = new List<Corrutina>();
        internal static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

        internal class Corrutina
        {
            public MonoBehaviour duenio;
            public IEnumerator rutina;
            public double hasta;
            public int frame;
        }

        public static void Reset()
        {
            tiempo = 0;
            nivel = null;
            objetos.Clear();
            porDestruir.Clear();
            corrutinas.Clear();
            contactos.Clear();
            escenas.Clear();
            prefabs.Clear();
            PlayerPrefs.datos.Clear();
            LocalNotification.programadas.Clear();
            TouchScreenKeyboard.abierto = null;
            Random.azar = new System.Random(0);
        }

        public static void Scene(string name, Action builder) => escenas[name] = builder;

        /// <summary>Takes a built object out of the scene and keeps it for Resources.Load.</summary>
        public static void Prefab(string name, GameObject prefab)
        {
            foreach (var g in Arbol(prefab))
                objetos.Remove(g);
            prefabs[name] = prefab;
        }

        public static void MouseDown(Vector3 position)
        {
            Input.mousePosition = position;
            Input.abajo = true;
        }

        public static void MouseUp() => Input.arriba = true;

        public static void KeyDown(KeyCode key) => Input.teclas.Add(key);

        /// <summary>A touch for the next frame; it works the mouse too, as on a phone.</summary>
        public static void Tocar(TouchPhase phase, Vector2 position, Vector2 delta)
        {
            Input.toques.Add(new Touch { phase = phase, position = position, deltaPosition = delta });
            Input.mousePosition = new Vector3(position.x, position.y, 0);
            Input.abajo |= phase == TouchPhase.Began;
            Input.arriba |= phase == TouchPhase.Ended;
        }

        public static TouchScreenKeyboard Keyboard => TouchScreenKeyboard.abierto;

        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.datos;

        public static IEnumerable<GameObject> Activos() => objetos.Where(g => g.activeInHierarchy).ToList();

        internal static IEnumerable<Collider> Colliders() =>
            Activos().SelectMany(g => g.componentes.OfType<Collider>()).Where(c => !c.destruido).ToList();

        static IEnumerable<GameObject> Arbol(GameObject raiz) =>
            new[] { raiz }.Concat(raiz.transform.hijos.SelectMany(h => Arbol(h.gameObject)));

        public static void Frame()
        {
            frame++;
            var activos = Activos();
            foreach (var mb in Comportamientos(activos).Where(m => !m.iniciado))
            {
                mb.iniciado = true;
                if (Invocar(mb, "Start", null) is IEnumerator rutina)
                    mb.StartCoroutine(rutina);
            }
            // Triggers are checked once a frame, just before Update, not on a separate fixed
            // physics clock as in Unity.
            enFisica = true;
            Disparadores();
            enFisica = false;
            foreach (var mb in Comportamientos(activos).Where(m => m.iniciado))
                Invocar(mb, "Update", null);
            foreach (var c in corrutinas.ToList())
            {
                if (c.duenio.Muerto || !c.duenio.gameObject.activeInHierarchy)
                    corrutinas.Remove(c);
                else if (c.frame < frame && tiempo + 1e-6 >= c.hasta && !Avanzar(c))
                    corrutinas.Remove(c);
            }
            foreach (var obj in porDestruir.ToList())
                Quitar(obj);
            porDestruir.Clear();
            if (nivel != null)
                Cargar();
            Input.abajo = Input.arriba = false;
            Input.teclas.Clear();
            Input.toques.Clear();
            tiempo += Paso;
        }

        static IEnumerable<MonoBehaviour> Comportamientos(IEnumerable<GameObject> activos) =>
            activos.SelectMany(g => g.componentes.OfType<MonoBehaviour>().ToList())
                .Where(m => !m.Muerto && m.gameObject.activeInHierarchy);

        static void Cargar()
        {
            var escena = nivel;
            nivel = null;
            foreach (var g in objetos)
                g.destruido = true;
            objetos.Clear();
            corrutinas.Clear();
            contactos.Clear();
            escenas[escena]();
        }

        static void Quitar(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var g in Arbol(go).ToList())
                {
                    g.destruido = true;
                    objetos.Remove(g);
                }
                go.transform.parent?.hijos.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
            }
        }

        /// <summary>Runs a coroutine to its next yield; false once it is over.</summary>
        internal static bool Avanzar(Corrutina c)
        {
            try
            {
                if (!c.rutina.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Imprimir(e);
                return false;
            }
            c.frame = frame;
            c.hasta = tiempo + (c.rutina.Current is WaitForSeconds espera ? espera.segundos : 0);
            return true;
        }

        /// <summary>
        /// Any two overlapping boxes of which one is a trigger make a contact, whereas Unity also
        /// needs a Rigidbody on one of them.
        /// </summary>
        static void Disparadores()
        {
            var colliders = Colliders();
            var ahora = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders.Where(c => c.isTrigger))
                foreach (var b in colliders.Where(b => b.gameObject != a.gameObject && a.Contiene(b.transform.position.x, b.transform.position.y, b.size)))
                    ahora.Add((a, b));
            foreach (var (a, b) in ahora.Except(contactos))
                Tocarse("OnTriggerEnter", a, b);
            foreach (var (a, b) in contactos.Except(ahora).Where(p => !p.Item1.Muerto && !p.Item2.Muerto))
                Tocarse("OnTriggerExit", a, b);
            contactos = ahora;
        }

        static void Tocarse(string mensaje, Collider a, Collider b)
        {
            Llamar(a.gameObject, mensaje, b);
            Llamar(b.gameObject, mensaje, a);
        }

        /// <summary>Calls the method on every component of the object that has it.</summary>
        internal static bool Llamar(GameObject go, string metodo, object valor)
        {
            bool alguno = false;
            foreach (var c in go.componentes.ToList())
            {
                var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length <= 1);
                if (m == null)
                    continue;
                alguno = true;
                try
                {
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { valor });
                }
                catch (TargetInvocationException e)
                {
                    Imprimir(e.InnerException);
                }
            }
            return alguno;
        }

        static object Invocar(MonoBehaviour mb, string metodo, object[] args)
        {
            var m = mb.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                return m?.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Imprimir(e.InnerException);
                return null;
            }
        }

        static void Imprimir(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        /// <summary>Copies an object and its children; references inside the copy point into it.</summary>
        internal static GameObject Clonar(GameObject original, Dictionary<Object, Object> mapa, Transform padre)
        {
            var copia = new GameObject(original.name) { tag = original.tag, activo = original.activo };
            mapa[original] = copia;
            mapa[original.transform] = copia.transform;
            copia.transform.parent = padre;
            copia.transform.localPosition = original.transform.localPosition;
            copia.transform.localScale = original.transform.localScale;
            copia.transform.rotation = original.transform.rotation;
            foreach (var c in original.componentes.Where(c => !(c is Transform)))
            {
                // MemberwiseClone shares arrays and lists with the original, where Unity's
                // Instantiate copies serialized ones. It also copies the started flag, so a clone
                // of an object that has already started does not run Start again, unlike Unity.
                var nuevo = c.Copiar();
                nuevo.gameObject = copia;
                copia.componentes.Add(nuevo);
                mapa[c] = nuevo;
            }
            foreach (var hijo in original.transform.hijos.ToList())
                Clonar(hijo.gameObject, mapa, copia.transform);
            if (padre is null)
                foreach (var c in mapa.Values.OfType<Component>().Where(c => !(c is Transform)))
                    for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object o && mapa.TryGetValue(o, out var destino))
                                f.SetValue(c, destino);
            return copia;
        }
    }
}
