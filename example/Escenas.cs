// The host's scenes: what the Unity editor's scenes and prefabs hold, built in code for the
// engine's stand-in, with blank textures and clips in the inspector slots.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Escenas
{
	public const string Bienvenida = "Bienvenida";

	/// <summary>
	/// Registers one builder per scene name. Motor runs a builder only when its scene loads, after
	/// the previous scene's objects, coroutines and pending destroys are cleared, so each builder
	/// starts from an empty scene.
	/// </summary>
	public static void Registra()
	{
		Motor.RegistraEscena(Bienvenida, () =>
		{
			// Each Objeto call puts a scene object in place at once, so the scripts added here get
			// Start on the first frame after the load.
			Objeto("datosDB").AddComponent<inicioDB>();
			GameObject texto = Objeto("textoUsuario", typeof(GUIText));
			texto.AddComponent<LetreroUsuario>();
			Objeto("mejoresPuntajes").AddComponent<DespliegaPuntaje>();
			Objeto("toma1").AddComponent<cambioToma1>();
		});
		Motor.RegistraEscena("TomaDOS", () => Objeto("toma2").AddComponent<cambioToma2>());
		Motor.RegistraEscena("Conteo", Conteo);
		Motor.RegistraEscena("Resultado", () =>
		{
			FinalScore final = Objeto("resultado").AddComponent<FinalScore>();
			// Five trophies, trofeo0 to trofeo4, each on its own scene object and held in that
			// order by FinalScore.
			final.trofeos = Enumerable.Range(0, 5).Select(i => Objeto("trofeo" + i).AddComponent<GUITexture>()).ToArray();
			foreach (GUITexture trofeo in final.trofeos) trofeo.enabled = false;
			Objeto("PuntajeDB").AddComponent<PuntajeDB>();
		});
	}

	private static void Conteo()
	{
		// PlanetaFraccion and PlanetaEntero are added before MainControl, so they come ahead of it
		// in component order. SendMessage and GetComponent walk the components in that order.
		MainControl control = Objeto("MainControl", typeof(PlanetaFraccion), typeof(PlanetaEntero)).AddComponent<MainControl>();
		// These are blank textures named muestra0 to muestra3 and respuesta0 to respuesta5.
		// MueveNave gets its own arrays with the same names further down.
		control.complementoMuestra = Texturas("muestra", 4);
		control.complementoRespuestaOk = Texturas("respuesta", 6);
		// Each HUD script gets its picture fields filled by name, and Program prints that name
		// from the GUITexture's texture.
		ConTexturas<FuelControl>(Objeto("fuel", typeof(GUITexture)));
		ConTexturas<HealthControl>(Objeto("vidas", typeof(GUITexture)));
		ConTexturas<CmboControl>(Objeto("combo", typeof(GUITexture)));
		// The scene clock: its Update loads Resultado once 90 seconds have passed since this scene
		// loaded.
		Objeto("tiempo").AddComponent<TimerControl>();
		// The clips are named sonido0 to sonido55. PlaySound treats number 0 as none, so only
		// clips 1 to 55 can play.
		Objeto("sonido", typeof(AudioSource)).AddComponent<PlaySound>().sonidos =
			Enumerable.Range(0, 56).Select(i => new AudioClip { name = "sonido" + i }).ToArray();

		// PlanetControl and TimerControl check for the tag nave in OnTriggerEnter.
		GameObject nave = Objeto("nave", typeof(Collider), typeof(PlaneBehaviour));
		nave.tag = "nave";
		// spawnPoint sits 10 units along +z from the ship. PlaneBehaviour flies the ship toward
		// -z, so the spawn point trails behind it.
		Hijo(Objeto("spawnPoint"), nave, new Vector3(0f, 0f, 10f));

		foreach (string nombre in new[] { "messages", "messages2", "messages3", "emoPicture" })
			Objeto(nombre, typeof(GUITexture));
		foreach (string nombre in new[] { "textMessages", "InstruccionBB", "InstruccionBB2" })
			Objeto(nombre, typeof(GUIText));
		// Find returns the first scene object with that name, which is the one just made. It must
		// carry the component, or guiTexture and guiText come back null.
		GameObject.Find("emoPicture").guiTexture.enabled = false;
		GameObject.Find("InstruccionBB").guiText.enabled = false;
		GameObject.Find("InstruccionBB2").guiText.enabled = false;
		Objeto("TunelDentro");
		Objeto("TunelDentro02");
		Objeto("BarredoraEspacial", typeof(Collider), typeof(GarbageCollector));

		// The nine slots are named 0 to 8 so that Program can reach each one by the path
		// /arregloSpawn/n.
		GameObject arreglo = Objeto("arregloSpawn");
		arreglo.transform.position = new Vector3(-27f, 7f, -9150f);
		// The slots form a 3 by 3 grid, 8 units apart: i%3 gives the column and i/3 the row, top
		// row first. For example, i=0 sits at (-8, 8, 0) from the parent, i=4 at its centre and
		// i=8 at (8, -8, 0).
		for (int i = 0; i < 9; i++)
			Hijo(Objeto("" + i, typeof(Collider), typeof(messageSpawn)), arreglo, new Vector3((i % 3 - 1) * 8f, (1 - i / 3) * 8f, 0f));

		MueveNave tablero = Objeto("MueveNave").AddComponent<MueveNave>();
		tablero.mueveNaveOrion = nave.transform;
		tablero.complementoMuestra = Texturas("muestra", 4);
		tablero.complementoRespuestaOk = Texturas("respuesta", 6);
		// These are emo0 to emo2. In the pieces below, any letter other than N, C, M or D (here T)
		// gives ValorTresCuartos, so pieza0 is ValorNulo and pieza1 is ValorTresCuartos.
		tablero.muestraImagen = Texturas("emo", 3);
		// The value of each of the 20 pieces, as MueveNave.muestraGrafico reads them.
		tablero.objeto = "NTMNTCCCNTDMCCMDCNTM".Select((valor, i) => Prefab("pieza" + i, valor switch
		{
			'N' => typeof(ValorNulo),
			'C' => typeof(ValorUnCuarto),
			'M' => typeof(ValorUnMedio),
			'D' => typeof(ValorDosCuartos),
			_ => typeof(ValorTresCuartos),
		})).ToArray();

		// 17 planets of each operator kind, named by type and index.
		control.prefabPlanetFracOp = Planetas(typeof(PlanetaFraccionOp));
		control.prefabPlanetFracOpB = Planetas(typeof(PlanetaFraccionOpB));
		GameObject explosion = Prefab("explosion", typeof(OverTimeAsteroid));
		// Both meteor prefabs share the transform of the one explosion prefab as bullitPrefab.
		control.prefabMeteor = Enumerable.Range(0, 2).Select(i => Prefab("meteoro" + i, typeof(Collider), typeof(AsteroidControl), typeof(OverTimeKillAsteroid_))).ToArray();
		foreach (GameObject meteoro in control.prefabMeteor)
			((AsteroidControl)meteoro.GetComponent(typeof(AsteroidControl))).bullitPrefab = explosion.transform;
		// asteroidClass and timerClass point at components on prefabs, which stay outside the
		// scene, not at scene copies.
		control.asteroidClass = (AsteroidControl)control.prefabMeteor[0].GetComponent(typeof(AsteroidControl));
		control.prefabPersonajesMalos = Enumerable.Range(0, 2).Select(i => Prefab("malo" + i, typeof(aminoguanoBehaviour))).ToArray();
		control.prefabNaveDorada = Prefab("naveDorada", typeof(Collider), typeof(GoldPlaneControl));
		control.prefabTimer = Prefab("reloj", typeof(Collider), typeof(TimerControl));
		control.timerClass = (TimerControl)control.prefabTimer.GetComponent(typeof(TimerControl));
	}

	/// <summary>
	/// Each planet carries PlanetControl plus the given marker. PlanetControl checks the marker to
	/// choose which static valor decides a right pick; for example, PlanetaFraccionOpB7 reads
	/// PlanetaFraccionOpB.valor.
	/// </summary>
	private static GameObject[] Planetas(Type tipo) => Enumerable.Range(0, 17).Select(i =>
	{
		GameObject planeta = Prefab(tipo.Name + i, typeof(Collider), typeof(PlanetControl), tipo);
		planeta.tag = "planetaElimina";
		return planeta;
	}).ToArray();

	/// <summary>
	/// The object enters the scene at once, so Find, FindObjectsOfType and the frame loop all reach
	/// it.
	/// </summary>
	private static GameObject Objeto(string nombre, params Type[] componentes) => Con(new GameObject(nombre), componentes);

	/// <summary>
	/// Prefabs stay outside the scene, so they get no Start or Update and Find can't see them until
	/// Instantiate copies them in.
	/// </summary>
	private static GameObject Prefab(string nombre, params Type[] componentes) => Con(Motor.Prefab(nombre), componentes);

	/// <summary>
	/// Components are added in the given order after the Transform. The order matters because
	/// GetComponent returns the first match.
	/// </summary>
	private static GameObject Con(GameObject objeto, Type[] componentes)
	{
		foreach (Type tipo in componentes) objeto.AddComponent(tipo);
		return objeto;
	}

	/// <summary>
	/// The parent is set first because setting a parent keeps the world position. Setting
	/// localPosition afterwards makes the offset relative to the parent, so (0, 0, 10) under a ship
	/// at z -50 lands at z -40.
	/// </summary>
	private static void Hijo(GameObject hijo, GameObject padre, Vector3 posicion)
	{
		hijo.transform.parent = padre.transform;
		hijo.transform.localPosition = posicion;
	}

	// Adds the script and fills its picture slots with blank textures named after them.
	private static void ConTexturas<T>(GameObject objeto) where T : Component
	{
		T script = objeto.AddComponent<T>();
		// Only public fields declared as Texture2D are filled; a field typed Texture stays null.
		foreach (FieldInfo campo in typeof(T).GetFields().Where(c => c.FieldType == typeof(Texture2D)))
			campo.SetValue(script, new Texture2D(1, 1) { name = campo.Name });
	}

	private static Texture2D[] Texturas(string nombre, int cuantas) =>
		Enumerable.Range(0, cuantas).Select(i => new Texture2D(1, 1) { name = nombre + i }).ToArray();
}
