// The start: plays the engine's part. It builds the scenes, runs the frames from the welcome to the
// results, delivers the contacts of one flight as the physics engine would, and prints what the
// game shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Ana (id 7) is the logged-in user and has no best score yet, while Beto and Carla start at 1500
// and 900. The page's id and name below match Ana.
ServidorPuntajes servidor = ServidorPuntajes.activo = new ServidorPuntajes
{
	usuarioConectado = 7,
	usuarios = { [7] = "Ana", [3] = "Beto", [5] = "Carla" },
	mejores = { [3] = 1500, [5] = 900 },
};
PaginaWeb.id = "7";
PaginaWeb.nombre = "Ana";
Escenas.Registra();
// Loading builds Bienvenida right away, before the first frame runs.
Motor.CargaEscena(Escenas.Bienvenida);

// mostrado keeps the last printed value per key. pasados holds the components that already got a
// contact, so each one gets only one. llamadas and sonidos count what has already been printed.
var mostrado = new Dictionary<string, string>();
var pasados = new HashSet<Component>();
int llamadas = 0, sonidos = 0, pares = 0, enResultado = 0;
float parActual = 0f, proximoDisparo = 0f;

// The loop runs until 20 frames have passed in Resultado. On the 10th of those frames, the page's
// Puntaje message goes to PuntajeDB.
while (enResultado < 20)
{
	Motor.Cuadro(1f / 30f);
	Muestra("escena", Motor.escenaActual);
	foreach (string llamada in PaginaWeb.llamadas.Skip(llamadas)) Console.WriteLine("pagina: " + llamada);
	llamadas = PaginaWeb.llamadas.Count;
	// GUI.textos is cleared before each frame's OnGUI, so it holds only this frame's drawing.
	if (GUI.textos.Count > 0) Muestra("ventana", string.Join(" | ", GUI.textos));
	Muestra("usuario", GameObject.Find("textoUsuario")?.guiText.text);
	if (Motor.escenaActual == "Conteo") Vuela();
	if (Motor.escenaActual == "Resultado" && ++enResultado == 10)
	{
		Console.WriteLine("pagina: Puntaje");
		GameObject.Find("PuntajeDB").SendMessage("Puntaje");
	}
}
Console.WriteLine("servidor: mejores " + string.Join(", ", servidor.mejores.Select(m => servidor.usuarios[m.Key] + " " + m.Value)));

void Vuela()
{
	foreach (string hud in new[] { "fuel", "vidas", "combo", "messages3" })
		Muestra(hud, GameObject.Find(hud).guiTexture.texture?.name);
	List<AudioClip> tocados = GameObject.Find("sonido").audio.reproducidos;
	foreach (AudioClip clip in tocados.Skip(sonidos)) Console.WriteLine("sonido: " + clip.name);
	sonidos = tocados.Count;

	Transform nave = GameObject.Find("nave").transform;
	Collider colision = (Collider)nave.GetComponent(typeof(Collider));
	// A new far-planet position marks a new pair, so pares counts the pairs met so far.
	if (MainControl.posicionPlanetaLejano != parActual)
	{
		parActual = MainControl.posicionPlanetaLejano;
		pares++;
	}
	// The ship takes the right planet of each pair but the second.
	foreach (PlanetControl planeta in UnityEngine.Object.FindObjectsOfType(typeof(PlanetControl)))
	{
		// Every planet the ship reaches goes into pasados, including the one it skips, so neither
		// planet of a pair is touched later. On pair 2, the condition picks the planet without
		// PlanetaFraccionOpB.
		bool correcto = planeta.GetComponent(typeof(PlanetaFraccionOpB)) != null;
		if (nave.position.z <= planeta.transform.position.z && pasados.Add(planeta) && correcto != (pares == 2))
			Toca(planeta, colision, correcto ? "planeta correcto" : "planeta equivocado");
	}
	// The ship flies toward -z, so any asteroid less than 60 units ahead of it, or behind it, is
	// shot once.
	foreach (AsteroidControl asteroide in UnityEngine.Object.FindObjectsOfType(typeof(AsteroidControl)))
		if (asteroide.transform.position.z - nave.position.z > -60f && pasados.Add(asteroide))
			Toca(asteroide, new Collision(Bala()), "disparo a un asteroide");
	// Only clones of the clock prefab, named by Instantiate with the (Clone) suffix, are taken;
	// the scene's own clock is not.
	foreach (TimerControl reloj in UnityEngine.Object.FindObjectsOfType(typeof(TimerControl)))
		if (reloj.gameObject.name == "reloj(Clone)" && nave.position.z <= reloj.transform.position.z && pasados.Add(reloj))
			Toca(reloj, colision, "la nave toma el reloj");

	// Boss round: shoot the slot that brings the sum nearest to one whole without passing it.
	if (GameObject.FindWithTag("objeto0") == null || MueveNave.unidadesRealizadas == 5 || Time.time < proximoDisparo) return;
	proximoDisparo = Time.time + 0.5f;
	// For example, with 0.5 accumulated, falta is 0.5, and among 0.75, 0.5 and 0.25 the best fit
	// is 0.5. If nothing fits, mejor is 0, and the first empty slot is shot, or slot 0 if there is
	// none.
	float falta = 1f - ((MueveNave)GameObject.Find("MueveNave").GetComponent(typeof(MueveNave))).valorAcumulado;
	List<float> valores = Enumerable.Range(0, 9).Select(i => Valor(GameObject.FindWithTag("objeto" + i))).ToList();
	float mejor = valores.Where(v => v > 0f && v <= falta).DefaultIfEmpty(0f).Max();
	int casilla = Math.Max(0, valores.IndexOf(mejor));
	Toca(GameObject.Find("/arregloSpawn/" + casilla).transform, new Collision(Bala()), $"disparo a la casilla {casilla} ({mejor})");
}

// A Collision goes to OnCollisionEnter; anything else, here the ship's collider, goes to
// OnTriggerEnter.
void Toca(Component blanco, object contacto, string que)
{
	Console.WriteLine("contacto: " + que);
	blanco.gameObject.SendMessage(contacto is Collision ? "OnCollisionEnter" : "OnTriggerEnter", contacto);
}

void Muestra(string que, string valor)
{
	// Prints a value only when it is non-null and differs from what was last printed for that key.
	if (valor == null || (mostrado.TryGetValue(que, out string antes) && antes == valor)) return;
	mostrado[que] = valor;
	Console.WriteLine(que + ": " + valor.Replace("\n", " "));
}

static GameObject Bala() => new GameObject("bala") { tag = "fireBall" };

// ValorUnMedio and ValorDosCuartos both fall through to 0.5.
static float Valor(GameObject pieza) =>
	pieza.GetComponent(typeof(ValorNulo)) != null ? 0f :
	pieza.GetComponent(typeof(ValorUnCuarto)) != null ? 0.25f :
	pieza.GetComponent(typeof(ValorTresCuartos)) != null ? 0.75f : 0.5f;

