// Stand-in for the Unity engine (UnityEngine.dll). No rendering and no physics: only the types and
// members that the game's scripts call, kept to Unity's rules: Start before the first Update in
// creation order, then Update, the coroutines and OnGUI; Destroy at the frame's end; Find by name or
// "/parent/child" path; prefabs outside the scene; LoadLevel at the frame's end. The host drives it
// through Motor: it registers and loads scenes, makes prefabs and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Motor.porDestruir.Add((obj, Time.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This copies only the source's own components, field for field, and not its child
			// objects; Unity clones the whole hierarchy.
			GameObject fuente = original as GameObject ?? ((Component)original).gameObject;
			GameObject copia = new GameObject(fuente.name + "(Clone)");
			copia.tag = fuente.tag;
			Transform lugar = copia.transform;
			lugar.position = position;
			lugar.rotation = rotation;
			copia.componentes.Clear();
			foreach (Component c in fuente.componentes)
			{
				Component nuevo = c is Transform ? lugar : c.Copia();
				nuevo.gameObject = copia;
				nuevo.iniciado = false;
				copia.componentes.Add(nuevo);
			}
			return original is GameObject ? copia : copia.componentes[fuente.componentes.IndexOf((Component)original)];
		}

		// Host hook: the scene's components of a type.
		public static Object[] FindObjectsOfType(Type tipo)
		{
			return Motor.objetos.SelectMany(o => o.componentes).Where(tipo.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> componentes = new List<Component>();
		internal bool destruido;

		public GameObject(string nombre) : this(nombre, true) { }

		internal GameObject(string nombre, bool enEscena)
		{
			name = nombre;
			AddComponent<Transform>();
			if (enEscena) Motor.objetos.Add(this);
		}

		public Transform transform => (Transform)componentes[0];
		public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(tipo.IsInstanceOfType);

		/// <summary>
		/// This stub never calls Awake or OnEnable, whereas Unity calls them as the component is
		/// added.
		/// </summary>
		public Component AddComponent(Type tipo)
		{
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// As the host's physics and the page deliver it: a method with no parameter or one; one that
		// returns IEnumerator starts as a coroutine.
		public void SendMessage(string metodo, object valor = null)
		{
			foreach (Component c in componentes.ToList())
				Motor.Invoca(c, metodo, valor);
		}

		public static GameObject Find(string nombre)
		{
			if (!nombre.StartsWith("/"))
				return Motor.objetos.FirstOrDefault(o => o.name == nombre);
			Transform actual = null;
			foreach (string parte in nombre.Substring(1).Split('/'))
			{
				IEnumerable<Transform> opciones = actual == null
					? Motor.objetos.Select(o => o.transform).Where(t => t.parent == null)
					: actual.hijos;
				actual = opciones.FirstOrDefault(t => t.gameObject.name == parte);
				if (actual == null) return null;
			}
			return actual.gameObject;
		}

		/// <summary>
		/// A tag that nothing carries gives null here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string etiqueta) => Motor.objetos.FirstOrDefault(o => o.tag == etiqueta);
	}

	public class Component : Object
	{
		internal bool iniciado;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public AudioSource audio => gameObject.audio;
		public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
		internal Component Copia() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> hijos = new List<Transform>();
		private Transform padre;

		public Transform parent
		{
			get => padre;
			set
			{
				Vector3 mundo = position;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = mundo;
			}
		}

		/// <summary>
		/// This stub only adds up the parents' positions; Unity also applies the parents' rotation
		/// and scale.
		/// </summary>
		public Vector3 position
		{
			get => padre == null ? localPosition : padre.position + localPosition;
			set => localPosition = padre == null ? value : value - padre.position;
		}

		/// <summary>
		/// This stub moves along world axes and ignores rotation; Unity's Translate moves along the
		/// object's own axes by default.
		/// </summary>
		public void Translate(Vector3 desplazamiento) { position = position + desplazamiento; }

		public void Rotate(float x, float y, float z) { rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciaRutina(this, rutina);

		public Coroutine StartCoroutine_Auto(IEnumerator rutina) => StartCoroutine(rutina);

		public static void print(object mensaje) { Debug.Log(mensaje); }
	}

	// Yielded by another coroutine, it holds that one until this one has ended.
	public class Coroutine { internal bool hecho; }

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject otro) { gameObject = otro; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size is dropped and the texture holds no pixels, unlike Unity's.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> reproducidos = new List<AudioClip>();
		/// <summary>
		/// The clip is recorded here and nothing plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { reproducidos.Add(clip); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUIStyle { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color;
		// What this frame drew, in order: window titles, labels and boxes.
		public static readonly List<string> textos = new List<string>();

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			textos.Add(text);
			func(id);
			return clientRect;
		}

		public static void Label(Rect position, string text) { textos.Add(text); }

		public static void Box(Rect position, string text) { textos.Add(text); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
		public static Color green => new Color(0f, 1f, 0f);
		public static Color yellow => new Color(1f, 0.92f, 0.016f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	// Keeps Euler angles only: nothing here renders or composes rotations.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
	}

	public static class Random
	{
		private static readonly System.Random azar = new System.Random();

		// Leaves out max; with min > max the range runs from max (left out) up to min.
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? azar.Next(min, max) : azar.Next(max + 1, min + 1);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values; Unity reports the player's actual screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	public static class Debug
	{
		public static readonly List<string> mensajes = new List<string>();

		public static void Log(object mensaje)
		{
			mensajes.Add("" + mensaje);
			Console.WriteLine("[log] " + mensaje);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string nombre) { Motor.escenaPendiente = nombre; }

		// The web player cannot quit.
		public static void Quit() { }

		public static void ExternalCall(string functionName, params object[] args) { PaginaWeb.Recibe(functionName, args); }
	}

	// The host's side of the engine.
	public static class Motor
	{
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<(Object obj, float cuando)> porDestruir = new List<(Object, float)>();
		internal static string escenaPendiente;
		private static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		private static readonly List<Rutina> rutinas = new List<Rutina>();
		private static int cuadro;

		public static string escenaActual { get; private set; }

		private class Rutina
		{
			public MonoBehaviour dueno;
			public IEnumerator pasos;
			public float hasta;
			public int cuadro;
			public WWW espera;
			public Coroutine otra;
			public readonly Coroutine fin = new Coroutine();
		}

		public static void RegistraEscena(string nombre, Action construye) { escenas[nombre] = construye; }

		public static void CargaEscena(string nombre)
		{
			Application.LoadLevel(nombre);
			FinDeCuadro();
		}

		public static GameObject Prefab(string nombre) => new GameObject(nombre, false);

		// Empties the scene, the clock and what was drawn and logged, for a new run in the same process.
		public static void Reinicia()
		{
			VaciaEscena();
			escenaPendiente = escenaActual = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			GUI.textos.Clear();
			Debug.mensajes.Clear();
		}

		private static void VaciaEscena()
		{
			foreach (GameObject o in objetos.ToList()) Quita(o);
			rutinas.Clear();
			porDestruir.Clear();
			Time.timeSinceLevelLoad = 0f;
		}

		public static void Cuadro(float segundos)
		{
			cuadro++;
			Time.deltaTime = segundos * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> scripts = objetos.SelectMany(o => o.componentes).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.iniciado))
			{
				s.iniciado = true;
				Invoca(s, "Start", null);
			}
			// Update and OnGUI run here whatever the script's enabled field holds; Unity skips
			// both for a disabled behaviour.
			foreach (MonoBehaviour s in scripts) if (!s.gameObject.destruido) Invoca(s, "Update", null);
			foreach (Rutina r in rutinas.ToList())
			{
				if (r.dueno.gameObject.destruido) rutinas.Remove(r);
				else if (r.cuadro < cuadro && Time.time >= r.hasta && (r.espera == null || r.espera.isDone) && (r.otra == null || r.otra.hecho) && !Avanza(r)) rutinas.Remove(r);
			}
			GUI.textos.Clear();
			foreach (MonoBehaviour s in scripts) if (!s.gameObject.destruido) Invoca(s, "OnGUI", null);
			FinDeCuadro();
		}

		internal static void Invoca(Component c, string metodo, object valor)
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == (valor == null ? 0 : 1));
			if (m == null) return;
			object resultado = m.Invoke(c, valor == null ? null : new[] { valor });
			if (resultado is IEnumerator rutina) IniciaRutina((MonoBehaviour)c, rutina);
		}

		internal static Coroutine IniciaRutina(MonoBehaviour dueno, IEnumerator pasos)
		{
			Rutina r = new Rutina { dueno = dueno, pasos = pasos };
			if (Avanza(r)) rutinas.Add(r);
			return r.fin;
		}

		private static bool Avanza(Rutina r)
		{
			r.fin.hecho = !r.pasos.MoveNext();
			if (r.fin.hecho) return false;
			r.cuadro = cuadro;
			r.hasta = r.pasos.Current is WaitForSeconds w ? Time.time + w.segundos : 0f;
			r.espera = r.pasos.Current as WWW;
			r.otra = r.pasos.Current as Coroutine;
			return true;
		}

		private static void FinDeCuadro()
		{
			foreach (var (obj, cuando) in porDestruir.Where(d => d.cuando <= Time.time).ToList())
			{
				porDestruir.Remove((obj, cuando));
				if (obj is GameObject o) Quita(o);
				else if (obj is Component c) c.gameObject.componentes.Remove(c);
			}
			if (escenaPendiente == null) return;
			escenaActual = escenaPendiente;
			escenaPendiente = null;
			VaciaEscena();
			escenas[escenaActual]();
		}

		private static void Quita(GameObject o)
		{
			foreach (Transform hijo in o.transform.hijos.ToList()) Quita(hijo.gameObject);
			o.transform.parent = null;
			o.destruido = true;
			objetos.Remove(o);
		}
	}
}
