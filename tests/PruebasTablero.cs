/*
 * Tests of how MueveNave scores the boss-round pieces. xUnit builds a new instance for each test,
 * so the constructor loads the level each time. Golpea scores one piece through muestraGrafico and
 * lets a frame pass. The value shown beside each call is the fraction that piece adds.
 */
using UnityEngine;
using Xunit;

// MueveNave's scoring of the board pieces that the fireBalls hit in the boss round.
public class PruebasTablero
{
	private readonly MueveNave tablero;

	public PruebasTablero()
	{
		Partida.Nivel();
		tablero = Partida.Uno<MueveNave>();
	}

	private void Golpea(int pieza)
	{
		tablero.muestraGrafico(pieza);
		Partida.Corre(0.1f);
	}

	[Fact]
	public void UnEnteroExactoDaPuntosYUnaUnidad()
	{
		Golpea(5);	// 1/4
		Golpea(1);	// 3/4
		// Here 1/4 plus 3/4 makes exactly 1, which scores 1200 points, counts one unit and resets
		// the sum to 0.
		Assert.Equal(1200, PlaneBehaviour.score);
		Assert.Equal(1, MueveNave.unidadesRealizadas);
		Assert.Equal(0f, tablero.valorAcumulado);
	}

	[Fact]
	public void UnaSumaParcialSoloMuestraLaPista()
	{
		Golpea(5);
		Assert.Equal(0, PlaneBehaviour.score);
		Assert.Equal(0.25f, tablero.valorAcumulado);
		// At 1/4 the score stays at 0 and the hint texture "muestra3" is shown.
		Assert.Equal("muestra3", Partida.Textura("messages"));
	}

	[Fact]
	public void UnaPiezaNulaResta()
	{
		Golpea(5);
		Golpea(0);
		// The null piece takes 200 points and clears the 1/4 already added.
		Assert.Equal(-200, PlaneBehaviour.score);
		Assert.Equal(0f, tablero.valorAcumulado);
	}

	[Fact]
	public void PasarseDeUnoRestaYVuelveACero()
	{
		Golpea(1);	// 3/4
		Golpea(2);	// 1/2
		// Here 3/4 plus 1/2 makes 1.25, which is over 1, so it takes 200 points, resets the sum
		// and counts no unit.
		Assert.Equal(-200, PlaneBehaviour.score);
		Assert.Equal(0f, tablero.valorAcumulado);
		Assert.Equal(0, MueveNave.unidadesRealizadas);
	}

	[Fact]
	public void LaQuintaUnidadTerminaElJuego()
	{
		MueveNave.unidadesRealizadas = 4;
		Golpea(2);
		Golpea(11);
		// With four units already made, the level is still "Conteo" right after pieces 2 and 11.
		// It moves to "Resultado" within 2.6 s more.
		Assert.Equal("Conteo", Motor.escenaActual);
		Partida.Corre(2.6f);
		Assert.Equal("Resultado", Motor.escenaActual);
	}
}
