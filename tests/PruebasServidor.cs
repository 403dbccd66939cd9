/*
 * Tests of the game against the in-memory score server. The server keeps best scores in mejores
 * and posted forms in juegos, both keyed by user id, and names the connected user. The welcome
 * reads from it and the result scene posts to it. Calls sent to the web page are checked in
 * PaginaWeb.llamadas.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// What the game asks of the score server and posts to it.
public class PruebasServidor
{
	[Fact]
	public void LaBienvenidaMuestraLosMejoresPuntajes()
	{
		Partida.Carga(Escenas.Bienvenida);
		Partida.servidor.mejores[7] = 900;
		Partida.servidor.mejores[3] = 1500;
		Partida.Corre(0.2f);
		// The table lists players by best score, highest first: name, score, then rank.
		Assert.Equal(new[] { "MEJOR PUNTAJE", "Beto", "1500", "1", "Ana", "900", "2" }, GUI.textos);
	}

	[Fact]
	public void SinServidorLaTablaNoSeMuestra()
	{
		Partida.Carga(Escenas.Bienvenida);
		// Clearing the active server after Carga makes the welcome's request fail. The error is
		// logged and no table is drawn.
		ServidorPuntajes.activo = null;
		Partida.Corre(0.2f);
		Assert.Contains("There was an error getting the high score: Couldn't resolve host name: scores.example", Debug.mensajes);
		Assert.DoesNotContain("MEJOR PUNTAJE", GUI.textos);
	}

	/// <summary>
	/// One frame lets the result scene start before "Puntaje" is sent. A second frame lets the post
	/// reach the server.
	/// </summary>
	private static void Resultado(int mejor, bool vioMaximos)
	{
		Partida.Carga("Resultado");
		PlaneBehaviour.score = 500;
		PlanetControl.aciertos = 3;
		inicioDB.uidphp = 7;
		inicioDB.puntajephp = mejor;
		PuntajeDB.leerIdentificadorJuego = false;
		PuntajeDB.puntajephpFinal = 0;
		DespliegaPuntaje.vioMaximos = vioMaximos;
		Partida.Corre(0.1f);
		GameObject.Find("PuntajeDB").SendMessage("Puntaje");
		Partida.Corre(0.1f);
	}

	[Fact]
	public void ElPuntajeLlegaAlServidorYSeLee()
	{
		Resultado(0, true);
		Dictionary<string, string> juego = Partida.servidor.juegos[7];
		// The posted form carries the score, the hit count and operation 1.
		Assert.Equal(("500", "3", "1"), (juego["myform_iScore"], juego["myform_iAcierto"], juego["myform_iOp"]));
		Assert.Equal(500, Partida.servidor.mejores[7]);

		GameObject puntaje = GameObject.Find("PuntajeDB");
		// Setting the game id and sending "Puntaje" again reads the stored best back, 500 here.
		puntaje.SendMessage("funcionIdentificadorJuego", 7);
		puntaje.SendMessage("Puntaje");
		Partida.Corre(0.1f);
		Assert.Equal(("0", 500), (PuntajeDB.identificadorJuego, PuntajeDB.puntajephpFinal));
	}

	[Theory]
	[InlineData(0, true, 1)]
	[InlineData(300, false, 2)]
	[InlineData(800, false, 3)]
	[InlineData(300, true, 0)]
	public void PuntajeEligeLaOperacion(int mejor, bool vioMaximos, int op)
	{
		Resultado(mejor, vioMaximos);
		Assert.Equal(op != 0, Partida.servidor.juegos.ContainsKey(7));
		if (op != 0) Assert.Equal("" + op, Partida.servidor.juegos[7]["myform_iOp"]);
		Assert.Equal(op == 0 ? 0 : 500, Partida.servidor.mejores.GetValueOrDefault(7));
	}

	[Fact]
	public void LaSegundaPartidaSeComparaConElMejorDelServidor()
	{
		Resultado(800, false);
		// Once the server holds 800, a second "Puntaje" picks operation 3 and reads back 800 as
		// the final score.
		Partida.servidor.mejores[7] = 800;
		GameObject.Find("PuntajeDB").SendMessage("Puntaje");
		Partida.Corre(0.1f);
		Assert.Equal(("3", 800), (Partida.servidor.juegos[7]["myform_iOp"], PuntajeDB.puntajephpFinal));
	}

	[Fact]
	public void ElJugadorSeBuscaEnElPortal()
	{
		Partida.Carga(Escenas.Bienvenida);
		Partida.servidor.mejores[7] = 900;
		Partida.Corre(0.1f);
		// The name and id are cleared so that "GetUsuarioDrupal" has to fill them from the
		// server's connected user, 7.
		inicioDB.nombreJugador = "";
		inicioDB.uidphp = 0;
		GameObject datos = GameObject.Find("datosDB");
		datos.SendMessage("GetUsuarioDrupal");
		Partida.Corre(0.5f);
		Assert.Equal((7, "Ana", 900), (inicioDB.uidphp, inicioDB.nombreJugador, inicioDB.puntajephp));

		// Switching the connected user to 3, who has no best score, shows the lookup replaces the
		// best with 0.
		Partida.servidor.usuarioConectado = 3;
		datos.SendMessage("getidSession");
		Partida.Corre(0.5f);
		Assert.Equal((3, "Beto", 0), (inicioDB.uidphp, inicioDB.nombreJugador, inicioDB.puntajephp));

		PlaneBehaviour.score = 40;
		datos.SendMessage("SetSave", "40|");
		datos.SendMessage("SceneChanged", 1);
		datos.SendMessage("GameEnded", 40);
		// The first call is skipped because it is the GetInitialInfo from the welcome. These three
		// come from the messages sent to datosDB.
		Assert.Equal(new[] { "SaveInfo(40|)", "SceneChanged(3, 2, 1)", "GameEnded(5, 3, 40, 1, 1)" }, PaginaWeb.llamadas.Skip(1));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void GetNameEstadoLeeLaPartidaGuardada(bool guardada)
	{
		Partida.Carga(Escenas.Bienvenida);
		Partida.servidor.mejores[7] = 900;
		// The saved state is stored as text, and juegoEstado receives it as the number 4. Without
		// a saved game it stays null.
		if (guardada) Partida.servidor.juegos[7] = new Dictionary<string, string> { ["myform_iEstado"] = "4" };
		inicioDB.juegoEstado = null;
		inicioDB.nombreJugador = "";
		Partida.Corre(0.1f);
		GameObject.Find("datosDB").SendMessage("GetNameEstado", "7");
		Partida.Corre(0.5f);
		Assert.Equal(("Ana", 900), (inicioDB.nombreJugador, inicioDB.puntajephp));
		Assert.Equal(guardada ? 4 : null, inicioDB.juegoEstado);
	}
}
