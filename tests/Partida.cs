/*
 * Test helpers that rebuild a fresh game and drive the simulated engine from outside. Carga clears
 * every static the scripts read and installs a fresh score server with two users. Corre and
 * CorreHasta then advance Motor in fixed 0.1 s frames. Tests find and poke objects through Unity
 * lookups and SendMessage. All game state is static, so the assembly attribute runs the tests one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes as the program joins them, after resetting the statics as a new game
// does, and plays the host's part: frames and contacts.
static class Partida
{
	public static ServidorPuntajes servidor;

	/// <summary>
	/// Motor is reset first and the scene is loaded last, so the scene's scripts start against the
	/// values set in between.
	/// </summary>
	public static void Carga(string escena)
	{
		Motor.Reinicia();
		MainControl.InicioVariables();
		MainControl.NIVEL = 1;
		TimerControl.startTime = 90;
		TimerControl.timeRemaining = 0;
		PaginaWeb.llamadas.Clear();
		PaginaWeb.id = "7";
		PaginaWeb.nombre = "Ana";
		// The same instance is kept in servidor, so a test can still inspect it after it sets
		// ServidorPuntajes.activo to null.
		servidor = ServidorPuntajes.activo = new ServidorPuntajes { usuarioConectado = 7, usuarios = { [7] = "Ana", [3] = "Beto" } };
		Escenas.Registra();
		Motor.CargaEscena(escena);
	}

	// The level, past its first frames.
	public static MainControl Nivel()
	{
		Carga("Conteo");
		Corre(0.2f);
		return Uno<MainControl>();
	}

	public static void Corre(float segundos)
	{
		// The frame count is rounded, not truncated, so 2.9 s gives 29 frames even if the float
		// product lands slightly under 29.
		for (int i = 0; i < Math.Round(segundos * 10); i++) Motor.Cuadro(0.1f);
	}

	public static void CorreHasta(Func<bool> condicion)
	{
		// The condition is checked before each frame, and the loop stops after 3000 frames (300 s)
		// even if it never holds.
		for (int i = 0; i < 3000 && !condicion(); i++) Motor.Cuadro(0.1f);
	}

	public static T[] Todos<T>() => UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

	/// <summary>
	/// This takes the last object found, and Last throws if there is none.
	/// </summary>
	public static T Uno<T>() => Todos<T>().Last();

	public static void TocaNave(Component blanco) =>
		blanco.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("nave").GetComponent(typeof(Collider)));

	/// <summary>
	/// The collision comes from a new object tagged "fireBall", so targets that check the tag treat
	/// it as a shot.
	/// </summary>
	public static void Dispara(GameObject blanco) =>
		blanco.SendMessage("OnCollisionEnter", new Collision(new GameObject("bala") { tag = "fireBall" }));

	public static string Textura(string objeto) => GameObject.Find(objeto).guiTexture.texture.name;

	public static List<string> Sonidos => GameObject.Find("sonido").audio.reproducidos.Select(c => c.name).ToList();
}
