using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// MueveNave's scoring of the board pieces that the fireBalls hit in the boss round.
public class PruebasTablero
{
	private MueveNave tablero;

	public PruebasTablero()
	{
		Motor.Reinicia();
		MainControl.InicioVariables();
		Motor.RegistraEscena("tablero", () =>
		{
			foreach (string nombre in new[] { "messages", "messages2", "messages3", "emoPicture" })
				new GameObject(nombre).AddComponent<GUITexture>();
			tablero = new GameObject("mueveNave").AddComponent<MueveNave>();
			tablero.complementoMuestra = Texturas("muestra", 4);
			tablero.complementoRespuestaOk = Texturas("respuesta", 6);
			tablero.muestraImagen = Texturas("emo", 3);
		});
		Motor.CargaEscena("tablero");
	}

	private static Texture2D[] Texturas(string nombre, int cuantas) =>
		Enumerable.Range(0, cuantas).Select(i => new Texture2D(1, 1) { name = nombre + i }).ToArray();

	private void Golpea(int pieza)
	{
		tablero.muestraGrafico(pieza);
		Motor.Cuadro(0.1f);
	}

	[Fact]
	public void UnEnteroExactoDaPuntosYUnaUnidad()
	{
		Golpea(5);	// 1/4
		Golpea(1);	// 3/4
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
		Assert.Equal("muestra3", GameObject.Find("messages").guiTexture.texture.name);
	}

	[Fact]
	public void UnaPiezaNulaResta()
	{
		Golpea(5);
		Golpea(0);
		Assert.Equal(-200, PlaneBehaviour.score);
		Assert.Equal(0f, tablero.valorAcumulado);
	}

	[Fact]
	public void PasarseDeUnoRestaYVuelveACero()
	{
		Golpea(1);	// 3/4
		Golpea(2);	// 1/2
		Assert.Equal(-200, PlaneBehaviour.score);
		Assert.Equal(0f, tablero.valorAcumulado);
		Assert.Equal(0, MueveNave.unidadesRealizadas);
	}
}
