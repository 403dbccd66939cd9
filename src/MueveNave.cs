/*
 * Runs a boss stage built on quarter values. Once BigBossEnabled is set, the muestraBBD coroutine
 * plays a short intro, and generaReactivo spawns nine random objects at /arregloSpawn/0 to 8. When
 * messageSpawn stores a hit spawn point's name in objectName, controlaReactivo scores that point's
 * object through muestraGrafico and verificaResultado, then puts a new random object there. A
 * running sum that reaches exactly 1 earns 1200 points and one unit; a zero value or a sum past 1
 * costs 200 points and resets the sum; five units end the stage. Stage flags and the hit name are
 * static, so other scripts set or read them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MueveNave : MonoBehaviour
{
	public Transform engendraBigBoss;

	public Transform mueveNaveOrion;

	public Texture2D[] complementoMuestra;

	public Texture2D[] complementoRespuestaOk;

	public Texture2D[] muestraImagen;

	/// <summary>
	/// Category of the last partial hit, with 2 as the reset value. When the sum reaches 1, a
	/// previous 0 keeps category 0 and anything else gives 1.
	/// </summary>
	public int valorPrevio = 2;

	public static int eleccionCorrecta = 5;

	public static int eleccionPLanetCtrl = 2;

	public float valorObjeto;

	public float valorAcumulado;

	private string[] arrStrings = new string[9];

	/// <summary>
	/// Tag of the object currently at each spawn index 0–8. generaReactivo fills it, and
	/// controlaReactivo reuses it for the replacement object.
	/// </summary>
	private UnityScript.Lang.Array arrTagObject = new UnityScript.Lang.Array();

	public static bool inhibeGenerador;

	public static bool BigBossEnabled;

	/// <summary>
	/// Counter appended to each tag, so that each of the nine spawned objects gets its own tag for
	/// FindWithTag.
	/// </summary>
	public int evitaConfusion;

	public GameObject[] objeto;

	public static string objectName = string.Empty;

	public static int nextNumber;

	public static bool terminaJuego2;

	private int[] relacionObj = new int[9];

	/// <summary>
	/// Maps each spawn index 0–8 to the index in objeto of the object placed there.
	/// </summary>
	private UnityScript.Lang.Array relacionObjeto;

	public static int unidadesRealizadas;

	public MueveNave()
	{
		relacionObjeto = new UnityScript.Lang.Array(relacionObj);
	}

	public virtual void Update()
	{
		// Starts muestraBBD every frame. Only the first run after BigBossEnabled turns on passes
		// its inhibeGenerador guard; later runs end at once.
		StartCoroutine_Auto(muestraBBD());
		// terminaJuego2 stops hit handling after the fifth unit.
		if (objectName.Length > 0 && !terminaJuego2)
		{
			controlaReactivo();
		}
	}

	public virtual void controlaReactivo()
	{
		string spawnName = objectName;
		// objectName must parse to a spawn index 0–8.
		int elegido = (int)relacionObjeto[UnityBuiltins.parseInt(spawnName)];
		muestraGrafico(elegido);
		int nuevoIndice = UnityEngine.Random.Range(0, objeto.Length);
		relacionObjeto[UnityBuiltins.parseInt(spawnName)] = nuevoIndice;
		// Clearing objectName here keeps the next Update from handling the same hit again.
		objectName = string.Empty;
		string tagDestruir = (string)arrTagObject[UnityBuiltins.parseInt(spawnName)];
		Destroy(GameObject.FindWithTag(tagDestruir));
		GameObject spawnPoint = GameObject.Find(spawnName);
		GameObject nuevoObjeto = objeto[nuevoIndice];
		Vector3 position = spawnPoint.transform.position;
		relacionObjeto[UnityBuiltins.parseInt(spawnName)] = nuevoIndice;
		string tagNuevo = (string)arrTagObject[UnityBuiltins.parseInt(spawnName)];
		// Setting the tag on the prefab before Instantiate gives the clone that tag, so the next
		// hit at this point destroys it.
		nuevoObjeto.tag = tagNuevo;
		Instantiate(nuevoObjeto, position, Quaternion.identity);
	}

	public virtual void generaReactivo()
	{
		GameObject messages1 = GameObject.Find("messages");
		GameObject messages2 = GameObject.Find("messages2");
		GameObject messages3 = GameObject.Find("messages3");
		messages1.guiTexture.texture = complementoRespuestaOk[4];
		messages2.guiTexture.texture = complementoRespuestaOk[4];
		messages3.guiTexture.texture = complementoRespuestaOk[4];
		int indice = 0;
		while (indice < 9)
		{
			int elegido = UnityEngine.Random.Range(0, objeto.Length);
			GameObject reactivo = objeto[elegido];
			relacionObjeto[indice] = elegido;
			reactivo.tag = "objeto" + evitaConfusion;
			arrTagObject[indice] = reactivo.tag;
			Instantiate(reactivo, GameObject.Find("/arregloSpawn/" + indice).transform.position, Quaternion.identity);
			evitaConfusion++;
			indice++;
		}
	}

	/// <summary>
	/// Maps an objeto index to a value and a category. Indices 2, 11, 14 and 19 give 0.5/0; 1, 4, 9
	/// and 18 give 0.75/2; 10 and 15 give 0.5/1; 5–7, 12, 13 and 16 give 0.25/3. Every other index,
	/// such as 0, 3, 8, 17 or 20 and up, gives 0/2.
	/// </summary>
	public virtual void muestraGrafico(int elegido)
	{
		if (elegido == 2 || elegido == 11 || elegido == 14 || elegido == 19)
		{
			valorObjeto = 0.5f;
			eleccionCorrecta = 0;
		}
		else if (elegido == 1 || elegido == 4 || elegido == 9 || elegido == 18)
		{
			valorObjeto = 0.75f;
			eleccionCorrecta = 2;
		}
		else if (elegido == 10 || elegido == 15)
		{
			valorObjeto = 0.5f;
			eleccionCorrecta = 1;
		}
		else if ((elegido >= 5 && elegido <= 7) || elegido == 12 || elegido == 13 || elegido == 16)
		{
			valorObjeto = 0.25f;
			eleccionCorrecta = 3;
		}
		else
		{
			valorObjeto = 0f;
			eleccionCorrecta = 2;
		}
		StartCoroutine_Auto(verificaResultado());
	}

	/// <summary>
	/// All values are exact binary fractions, so the == tests on the sum compare reliably.
	/// </summary>
	public virtual IEnumerator verificaResultado()
	{
		int imprimeImagen = 0;
		GameObject messages = GameObject.Find("messages");
		if (valorObjeto == 0f)
		{
			valorAcumulado = 0f;
			imprimeImagen = 4;
			valorPrevio = 2;
		}
		else
		{
			valorAcumulado += valorObjeto;
			// Example: a 0.25 hit sets valorPrevio to 3, so a following 0.75 hit reaches 1 with
			// category 1.
			if (valorAcumulado == 1f)
			{
				imprimeImagen = 5;
				valorAcumulado = 0f;
				if (valorPrevio == 0)
				{
					eleccionCorrecta = 0;
				}
				else
				{
					eleccionCorrecta = 1;
				}
			}
			else
			{
				valorPrevio = eleccionCorrecta;
				if (valorAcumulado == 0.5f && eleccionCorrecta == 1)
				{
					imprimeImagen = 2;
				}
				else if (valorAcumulado == 0.5f && eleccionCorrecta == 0)
				{
					imprimeImagen = 0;
				}
				else if (valorAcumulado == 0.5f && valorPrevio == 3)
				{
					imprimeImagen = 2;
				}
				else if (valorAcumulado == 0.25f)
				{
					imprimeImagen = 3;
				}
				else if (valorAcumulado == 0.75f)
				{
					imprimeImagen = 1;
				}
				else if (!(valorAcumulado <= 1f))
				{
					imprimeImagen = 4;
					valorAcumulado = 0f;
				}
			}
		}
		// Images 0–3 show the partial sum, 4 is a miss and 5 is a completed unit.
		switch (imprimeImagen)
		{
		case 0:
			messages.guiTexture.texture = complementoMuestra[0];
			PlaySound.sonidoNumero = 33;
			break;
		case 1:
			messages.guiTexture.texture = complementoMuestra[1];
			PlaySound.sonidoNumero = 33;
			break;
		case 2:
			messages.guiTexture.texture = complementoMuestra[2];
			PlaySound.sonidoNumero = 33;
			break;
		case 3:
			messages.guiTexture.texture = complementoMuestra[3];
			PlaySound.sonidoNumero = 33;
			break;
		case 4:
			eleccionPLanetCtrl = 0;
			StartCoroutine_Auto(resultadoGrafico());
			PlaneBehaviour.score -= 200;
			break;
		case 5:
			unidadesRealizadas++;
			eleccionPLanetCtrl = 1;
			StartCoroutine_Auto(resultadoGrafico());
			StartCoroutine_Auto(emoImagen(0));
			PlaySound.sonidoNumero = 51;
			PlaneBehaviour.score += 1200;
			if (unidadesRealizadas == 5)
			{
				PlaySound.sonidoNumero = 53;
				// The wait keeps the final sound and images on screen before terminaJuego2 halts
				// hit handling.
				yield return new WaitForSeconds(2.5f);
				terminaJuego2 = true;
				TimerControl.startTime = 0;
			}
			break;
		}
	}

	/// <summary>
	/// Reads eleccionPLanetCtrl, set just before this coroutine starts. Indices 0–5 of
	/// complementoRespuestaOk are used, so that array needs at least six entries. After 0.15 s it
	/// resets valorPrevio and the three message textures.
	/// </summary>
	public virtual IEnumerator resultadoGrafico()
	{
		GameObject messages1 = GameObject.Find("messages");
		GameObject messages2 = GameObject.Find("messages2");
		GameObject messages3 = GameObject.Find("messages3");
		if (eleccionPLanetCtrl == 1)
		{
			messages3.guiTexture.texture = complementoRespuestaOk[eleccionCorrecta];
			yield return new WaitForSeconds(0.5f);
		}
		else if (eleccionPLanetCtrl == 0)
		{
			PlaySound.sonidoNumero = 52;
			messages2.guiTexture.texture = complementoRespuestaOk[5];
			messages3.guiTexture.texture = complementoRespuestaOk[2];
			yield return new WaitForSeconds(0.25f);
			messages3.guiTexture.texture = complementoRespuestaOk[3];
			StartCoroutine_Auto(emoImagen(1));
		}
		yield return new WaitForSeconds(0.15f);
		valorPrevio = 2;
		messages1.guiTexture.texture = complementoRespuestaOk[4];
		messages2.guiTexture.texture = complementoRespuestaOk[4];
		messages3.guiTexture.texture = complementoRespuestaOk[4];
	}

	public virtual IEnumerator muestraBBD()
	{
		if (BigBossEnabled && !inhibeGenerador)
		{
			// The flag is set before the first yield, so overlapping runs started in later frames
			// skip the body. About 5.2 s of intro pass before the objects spawn.
			inhibeGenerador = true;
			yield return new WaitForSeconds(1.2f);
			PlaySound.sonidoNumero = 54;
			yield return new WaitForSeconds(2f);
			PlaySound.sonidoNumero = 54;
			yield return new WaitForSeconds(2f);
			PlaySound.sonidoNumero = 55;
			Destroy(GameObject.Find("TunelDentro"));
			Destroy(GameObject.Find("TunelDentro02"));
			Time.timeScale = 0.5f;
			mueveNaveOrion.position = new Vector3(-27f, 7f, -9090f);
			generaReactivo();
			GameObject instruccion1 = GameObject.Find("InstruccionBB");
			instruccion1.guiText.enabled = true;
			GameObject instruccion2 = GameObject.Find("InstruccionBB2");
			instruccion2.guiText.enabled = true;
			GameObject emoPicture = GameObject.Find("emoPicture");
			emoPicture.guiTexture.enabled = true;
			Time.timeScale = 1f;
		}
	}

	public virtual IEnumerator emoImagen(int muestraOk)
	{
		GameObject emoPicture = GameObject.Find("emoPicture");
		// muestraOk 0 shows muestraImagen[1] and 1 shows [2]. The inset grows from 0 to 100 px in
		// 21 steps of 5, then image 0 returns after 1 s.
		emoPicture.guiTexture.texture = muestraImagen[muestraOk + 1];
		for (int counter = 0; counter <= 100; counter += 5)
		{
			yield return new WaitForSeconds(0.015f);
			emoPicture.guiTexture.pixelInset = new Rect(180f, -135f, counter, counter);
		}
		yield return new WaitForSeconds(1f);
		emoPicture.guiTexture.texture = muestraImagen[0];
	}

	public virtual void Main()
	{
	}
}
