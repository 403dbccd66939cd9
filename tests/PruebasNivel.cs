/*
 * Tests that play the level "Conteo" through its static counters and textures. Each test starts
 * from Partida.Nivel, which is 0.2 s into a new game. Touches and shots are sent straight to the
 * objects. Time passes only through Partida's frames, so every timing below is a multiple of 0.1
 * s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level "Conteo": planets, asteroids, fuel and lives, the timer and the clock, the boss round,
// the clean-up and the sound.
public class PruebasNivel
{
	/// <summary>
	/// The right planet of a pair is the one with PlanetaFraccionOpB. First throws if no planet
	/// matches.
	/// </summary>
	private static GameObject Planeta(bool correcto) => Partida.Todos<PlanetControl>()
		.First(p => (p.GetComponent(typeof(PlanetaFraccionOpB)) != null) == correcto).gameObject;

	/// <summary>
	/// A new pair moves the far-planet position, so waiting for that value to change waits for the
	/// current pair to be passed. The old position is returned.
	/// </summary>
	private static float PasaElPar()
	{
		float par = MainControl.posicionPlanetaLejano;
		Partida.CorreHasta(() => MainControl.posicionPlanetaLejano != par);
		return par;
	}

	[Fact]
	public void ElNivelColocaParesDePlanetasYLosReemplaza()
	{
		Partida.Nivel();
		GameObject correcto = Planeta(true), equivocado = Planeta(false);
		Assert.Equal(2, Partida.Todos<PlanetControl>().Length);
		// The two planets of a pair sit exactly 90 units apart along z.
		Assert.Equal(90f, System.Math.Abs(correcto.transform.position.z - equivocado.transform.position.z));
		Assert.StartsWith("muestra", Partida.Textura("messages"));
		// The second sound played is "sonido" followed by a number from 1 to 30. The prefix is cut
		// off before the number is parsed.
		Assert.InRange(int.Parse(Partida.Sonidos[1].Substring("sonido".Length)), 1, 30);
		Assert.True(Partida.Uno<aminoguanoBehaviour>().transform.position.z < correcto.transform.position.z);
		Assert.Single(Partida.Todos<GoldPlaneControl>());
		Assert.Empty(Partida.Todos<AsteroidControl>());

		PasaElPar();
		// The next pair is made of new objects, and it brings the first asteroid while the gold
		// plane count stays at one.
		Assert.DoesNotContain(Planeta(true), new[] { correcto, equivocado });
		Assert.Equal(2, Partida.Todos<PlanetControl>().Length);
		Assert.Single(Partida.Todos<AsteroidControl>());
		Assert.Single(Partida.Todos<GoldPlaneControl>());
	}

	[Fact]
	public void ElPlanetaCorrectoSumaYElParSiguienteLoMuestra()
	{
		Partida.Nivel();
		// The right choice is read before the hit, because the next pair shows it in "messages3".
		int eleccion = MainControl.eleccionCorrecta;
		Partida.TocaNave(Planeta(true).transform);
		// The counters change within the touch itself, before any frame runs.
		Assert.Equal((1, 50, 1), (PlanetControl.aciertos, PlaneBehaviour.score, CmboControl.CMBO));
		Partida.Corre(0.1f);
		Assert.Equal("cmboPlaneta1", Partida.Textura("combo"));
		PasaElPar();
		Assert.Equal("respuesta" + eleccion, Partida.Textura("messages3"));
	}

	[Fact]
	public void ElPlanetaEquivocadoRompeLaRacha()
	{
		Partida.Nivel();
		CmboControl.CMBO = 3;
		Partida.TocaNave(Planeta(false).transform);
		// The wrong planet counts an error and resets a streak of 3 to 0, without taking any
		// points.
		Assert.Equal((1, 0, 0, 0), (PlanetControl.errores, PlanetControl.aciertos, CmboControl.CMBO, PlaneBehaviour.score));
		PasaElPar();
		// After the wrong choice, "messages3" cycles from respuesta2 to respuesta3 to respuesta4,
		// one step every 0.2 s.
		Assert.Equal(("respuesta5", "respuesta2"), (Partida.Textura("messages2"), Partida.Textura("messages3")));
		Partida.Corre(0.2f);
		Assert.Equal("respuesta3", Partida.Textura("messages3"));
		Partida.Corre(0.2f);
		Assert.Equal("respuesta4", Partida.Textura("messages3"));
	}

	[Fact]
	public void SeisCorrectosSeguidosHacenUnCombo()
	{
		Partida.Nivel();
		// A streak of 5 plus this hit is the sixth right answer in a row. It counts one combo and
		// resets the streak to 0.
		CmboControl.CMBO = 5;
		Partida.TocaNave(Planeta(true).transform);
		Assert.Equal((1, 0), (PlanetControl.comboPlanetaRealizado, CmboControl.CMBO));
	}

	[Fact]
	public void UnDisparoRompeElAsteroide()
	{
		Partida.Nivel().generaAsteroide();
		AsteroidControl asteroide = Partida.Uno<AsteroidControl>();
		Vector3 donde = asteroide.transform.position;
		Partida.Dispara(asteroide.gameObject);
		// The shot adds its 10 points and counts at once. The asteroid is swapped for an
		// OverTimeAsteroid on the next frame.
		Assert.Equal((10, 1, 1), (PlaneBehaviour.score, AsteroidControl.cuentaAsteroides, PlaneBehaviour.ComboAsteroide));
		Partida.Corre(0.1f);
		Assert.Empty(Partida.Todos<AsteroidControl>());
		Assert.Equal(donde, Partida.Uno<OverTimeAsteroid>().transform.position);
		Assert.Equal("sonido34", Partida.Sonidos.Last());
	}

	[Fact]
	public void LosCombosDeAsteroidesPaganEn5_7_10_15Y20()
	{
		MainControl control = Partida.Nivel();
		int[] premios = new int[21];
		for (int golpe = 1; golpe <= 20; golpe++)
		{
			int antes = PlaneBehaviour.score;
			control.generaAsteroide();
			Partida.Dispara(Partida.Uno<AsteroidControl>().gameObject);
			Partida.Corre(0.1f);
			// The bonus is the score change less the 10 base points. For example, a 30-point
			// change on the fifth hit gives a bonus of 20.
			premios[golpe] = PlaneBehaviour.score - antes - 10;
			// A hit that pays a bonus plays sonido35 instead of sonido34.
			Assert.Equal(premios[golpe] != 0 ? "sonido35" : "sonido34", Partida.Sonidos.Last());
		}
		Assert.Equal(new[] { (5, 20), (7, 40), (10, 80), (15, 160), (20, 500) },
			premios.Select((premio, golpe) => (golpe, premio)).Where(p => p.premio != 0));
		// The 20 hits give five combos and leave the speed at 11.
		Assert.Equal((5, 11), (AsteroidControl.combosRealizadosAsteroide, PlaneBehaviour.speed));
	}

	[Fact]
	public void ElAsteroideQueTocaLaNaveCuestaCombustible()
	{
		Partida.Nivel().generaAsteroide();
		// A streak of 3 shows that an asteroid hitting the ship resets the streak as well as
		// taking one fuel unit.
		PlaneBehaviour.ComboAsteroide = 3;
		Partida.TocaNave(Partida.Uno<AsteroidControl>());
		Partida.Corre(0.1f);
		Assert.Equal((0, 4), (PlaneBehaviour.ComboAsteroide, FuelControl.FUEL));
		Assert.Equal(("sonido45", "fuel4"), (Partida.Sonidos.Last(), Partida.Textura("fuel")));
	}

	[Fact]
	public void LaNaveDoradaDaUnaVida()
	{
		Partida.Nivel();
		// The level starts with fuel at 5 and 2 lives.
		Assert.Equal(("fuel5", "health2"), (Partida.Textura("fuel"), Partida.Textura("vidas")));
		Partida.TocaNave(Partida.Uno<GoldPlaneControl>());
		Partida.Corre(0.1f);
		Assert.Equal((3, "health3", "sonido43"), (HealthControl.LIVES, Partida.Textura("vidas"), Partida.Sonidos.Last()));
		Assert.Empty(Partida.Todos<GoldPlaneControl>());
	}

	[Fact]
	public void SinCombustibleSePierdeUnaVida()
	{
		Partida.Nivel();
		// With fuel at 0 and 2 lives, one frame costs a life, refills the fuel to 5 and keeps the
		// level running.
		FuelControl.FUEL = 0;
		Partida.Corre(0.1f);
		Assert.Equal((1, 5), (HealthControl.LIVES, FuelControl.FUEL));
		Assert.Equal("Conteo", Motor.escenaActual);
	}

	[Fact]
	public void SinCombustibleNiVidasTerminaElJuego()
	{
		Partida.Nivel();
		// The texture and audio are held before the frame, because the scene changes to
		// "Resultado" during it.
		GUITexture combustible = GameObject.Find("fuel").guiTexture;
		AudioSource sonido = GameObject.Find("sonido").audio;
		HealthControl.LIVES = 0;
		FuelControl.FUEL = 0;
		Partida.Corre(0.1f);
		// Running out of both fuel and lives sets startTime to 0, empties the fuel gauge and plays
		// sonido36.
		Assert.Equal((0f, "fuel0", "sonido36"), (TimerControl.startTime, combustible.texture.name, sonido.reproducidos.Last().name));
		Assert.Equal("Resultado", Motor.escenaActual);
	}

	[Fact]
	public void ElRelojTomadoAbreLaRondaFinal()
	{
		Partida.Nivel();
		// The timer counts down from startTime 90, so it is near 89.8 after the 0.2 s of Nivel.
		Assert.InRange(TimerControl.timeRemaining, 89.7f, 89.9f);
		CmboControl.CMBO = 1;
		Partida.CorreHasta(() => TimerControl.timeRemaining < 20);
		Partida.Corre(0.1f);
		// The clock pickup is the copy named "reloj(Clone)", and Single throws unless exactly one
		// copy exists.
		TimerControl reloj = Partida.Todos<TimerControl>().Single(t => t.gameObject.name == "reloj(Clone)");
		Partida.TocaNave(reloj);
		Assert.True(TimerControl.tomoReloj);
		Partida.CorreHasta(() => TimerControl.timeRemaining < 3);
		Partida.Corre(0.1f);
		Assert.True(MueveNave.BigBossEnabled);
		// Taking the clock opens the boss round once the time falls below 3, and startTime becomes
		// 1290.
		Assert.Equal(1290f, TimerControl.startTime);
	}

	[Fact]
	public void SinElRelojElTiempoTerminaElJuego()
	{
		Partida.Nivel();
		Partida.CorreHasta(() => Motor.escenaActual != "Conteo");
		Assert.Equal(0, TimerControl.tiempoAdicional);
		Assert.False(MueveNave.BigBossEnabled);
		Assert.Equal("Resultado", Motor.escenaActual);
		// Without the clock, the level ends about 90 s into the game with no extra time and no
		// boss round.
		Assert.InRange(Time.time, 89.9f, 90.3f);
	}

	[Fact]
	public void LaRondaFinalLlenaElTableroYPuntuaCadaCasilla()
	{
		Partida.Nivel();
		MueveNave.BigBossEnabled = true;
		// 5.6 s into the boss round the board is ready. The ship has moved to its fixed spot near
		// z -9092 and the tunnel is gone.
		Partida.Corre(5.6f);
		Assert.Equal(new[] { "sonido54", "sonido54", "sonido55" }, Partida.Sonidos.Skip(Partida.Sonidos.Count - 3));
		Assert.Null(GameObject.Find("TunelDentro"));
		Vector3 nave = GameObject.Find("nave").transform.position;
		Assert.Equal((-27f, 7f), (nave.x, nave.y));
		Assert.InRange(nave.z, -9095f, -9090f);
		Assert.True(GameObject.Find("InstruccionBB").guiText.enabled && GameObject.Find("emoPicture").guiTexture.enabled);
		// Each of the nine slots under "/arregloSpawn" holds the piece tagged with its own index.
		for (int i = 0; i < 9; i++)
			Assert.Equal(GameObject.Find("/arregloSpawn/" + i).transform.position, GameObject.FindWithTag("objeto" + i).transform.position);

		GameObject pieza = GameObject.FindWithTag("objeto4");
		// The piece type is read before the shot because the piece is replaced afterwards. A null
		// piece costs 200 points, and any other single piece leaves the score at 0.
		bool nula = pieza.GetComponent(typeof(ValorNulo)) != null;
		Partida.Dispara(GameObject.Find("/arregloSpawn/4"));
		Partida.Corre(0.2f);
		Assert.Equal(nula ? -200 : 0, PlaneBehaviour.score);
		Assert.NotSame(pieza, GameObject.FindWithTag("objeto4"));
		// After a piece is replaced, the board piece in slot 0 shows a nonzero z rotation.
		Assert.NotEqual(0f, GameObject.FindWithTag("objeto0").transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void LaLimpiezaQuitaLoQueTocaYLoQueDura()
	{
		MainControl control = Partida.Nivel();
		GameObject planeta = Planeta(true);
		// A planet that touches the garbage collector is removed by the next frame.
		Partida.Uno<GarbageCollector>().gameObject.SendMessage("OnTriggerEnter", planeta.GetComponent(typeof(Collider)));
		control.generaAsteroide();
		AsteroidControl roto = Partida.Uno<AsteroidControl>();
		Partida.Dispara(roto.gameObject);
		control.generaAsteroide();
		AsteroidControl duradero = Partida.Uno<AsteroidControl>();
		Partida.Corre(0.1f);
		Assert.DoesNotContain(planeta, Partida.Todos<PlanetControl>().Select(p => p.gameObject));
		// A broken asteroid leaves one OverTimeAsteroid, which is gone within 0.4 s.
		Assert.Single(Partida.Todos<OverTimeAsteroid>());
		Partida.Corre(0.3f);
		Assert.Empty(Partida.Todos<OverTimeAsteroid>());
		// An asteroid that is not shot is still there 14.9 s after it is made and gone by 15.2 s.
		Partida.Corre(14.5f);
		Assert.Contains(duradero, Partida.Todos<AsteroidControl>());
		Partida.Corre(0.3f);
		Assert.DoesNotContain(duradero, Partida.Todos<AsteroidControl>());
	}

	[Fact]
	public void EnLaRondaFinalLosAsteroidesSeQuedan()
	{
		MainControl control = Partida.Nivel();
		MueveNave.BigBossEnabled = true;
		control.generaAsteroide();
		// In the boss round the same asteroid is still there after 16 s.
		Partida.Corre(16f);
		Assert.Single(Partida.Todos<AsteroidControl>());
	}

	[Fact]
	public void CadaSonidoSuenaUnaVez()
	{
		Partida.Nivel();
		// The level's first sound is sonido44.
		Assert.Equal("sonido44", Partida.Sonidos[0]);
		int antes = Partida.Sonidos.Count;
		// Setting sonidoNumero plays that sound once. The number then goes back to 0, so later
		// frames play nothing more.
		PlaySound.sonidoNumero = 12;
		Partida.Corre(0.2f);
		Assert.Equal(new[] { "sonido12" }, Partida.Sonidos.Skip(antes));
		Assert.Equal(0, PlaySound.sonidoNumero);
	}
}
