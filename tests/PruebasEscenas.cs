/*
 * Tests that run the scenes as the player meets them. The welcome reads the page's player. Timed
 * changes lead from the welcome to "TomaDOS" and then to the level "Conteo". The result screen
 * fills the GUI and reports the game through PaginaWeb.llamadas.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The welcome, the scene sequence and the results.
public class PruebasEscenas
{
	[Fact]
	public void LaBienvenidaSaludaAlJugadorDeLaPagina()
	{
		Partida.Carga(Escenas.Bienvenida);
		Partida.Corre(0.1f);
		Assert.Equal("GetInitialInfo(datosDB, SetSave, SetID, SetUser)", PaginaWeb.llamadas[0]);
		Assert.Equal(7, inicioDB.uidphp);
		Assert.Equal("Bienvenido: \nAna", GameObject.Find("textoUsuario").guiText.text);
	}

	[Fact]
	public void LasEscenasSeSiguenHastaElNivel()
	{
		Partida.Carga(Escenas.Bienvenida);
		// Carga has already set NIVEL to 1. Clearing it here shows that the welcome scene sets it
		// again within 2.9 s.
		MainControl.NIVEL = 0;
		Partida.Corre(2.9f);
		Assert.Equal(1, MainControl.NIVEL);
		Assert.Equal(Escenas.Bienvenida, Motor.escenaActual);
		// With 3.2 s elapsed the welcome has given way, so the change falls between 2.9 s and 3.2
		// s.
		Partida.Corre(0.3f);
		Assert.Equal("TomaDOS", Motor.escenaActual);
		Partida.Corre(11.8f);
		Assert.Equal("TomaDOS", Motor.escenaActual);
		// "TomaDOS" is still showing at 15.0 s in total and gives way to "Conteo" by 15.5 s.
		Partida.Corre(0.5f);
		Assert.Equal("Conteo", Motor.escenaActual);
	}

	[Fact]
	public void ElResultadoMuestraLaPartidaYLaReportaALaPagina()
	{
		Partida.Carga("Resultado");
		inicioDB.uidphp = 7;
		PlaneBehaviour.score = 300;
		PlanetControl.aciertos = 4;
		PlanetControl.errores = 1;
		AsteroidControl.cuentaAsteroides = 2;
		PlanetControl.comboPlanetaRealizado = 2;
		AsteroidControl.combosRealizadosAsteroide = 1;
		Partida.Corre(0.1f);
		Assert.Equal(new[] { "RESULTADO", "PUNTOS", "300", "ACIERTOS", "4", "ERRORES", "1", "ASTEROIDES", "2",
			"COMBOS PLANETAS", "2", "COMBOS ASTEROIDES", "1" }, GUI.textos);
		// With 300 points, 4 hits and 1 error, only the first two of the five trophies are
		// enabled.
		Assert.Equal(new[] { true, true, false, false, false }, Partida.Uno<FinalScore>().trofeos.Select(t => t.enabled));
		// The result scene makes three page calls in order: the save string, the scene change and
		// the game end.
		Assert.Equal(new[] { "SaveInfo(7, 300|)", "SceneChanged(7, 2, 1)", "GameEnded(7, 5, 300, 1, 1)" }, PaginaWeb.llamadas);
	}
}
