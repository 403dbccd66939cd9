/*
 * Fetches a high-score list for game 2 from a web endpoint in a coroutine started at Start, splits
 * the response into lines of comma-separated fields, and shows them as numbered rows in a GUI
 * window. getScores fills dataPairs and then sets hayInfo. OnGUI opens the window only once
 * hayInfo is true, so WindowFunction never casts dataPairs before a successful response has been
 * stored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DespliegaPuntaje : MonoBehaviour
{
	public static string secretKey = "mySecretKey";

	public static string highscoreUrl = "http://scores.example/unity/getScoreJuego02.php";

	private object dataPairs;

	public object elementos;

	public object i;

	public Rect windowRect = new Rect(Screen.width / 2 - 162, 100f, 615f, 235f);

	private bool hayInfo;

	public static bool vioMaximos;

	public virtual void Start()
	{
		vioMaximos = true;
		StartCoroutine_Auto(getScores());
	}

	public virtual IEnumerator getScores()
	{
		int idgame = 2;
		WWWForm form = new WWWForm();
		form.AddField("myform_nJuego", idgame);
		WWW hs_get = new WWW(highscoreUrl, form);
		yield return hs_get;
		// On a failed request hayInfo stays false, so the window is never drawn.
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			print("There was an error getting the high score: " + hs_get.error);
		}
		else
		{
			char returnChar = '\n';
			char commaChar = ',';
			string[] dataLines = hs_get.text.Split(returnChar);
			ArrayList buildDataPairs = new ArrayList();
			for (int indice = 0; indice < dataLines.Length; indice++)
			{
				string[] dataPair = dataLines[indice].Split(commaChar);
				buildDataPairs.Add(dataPair);
			}
			dataPairs = buildDataPairs.ToArray();
			hayInfo = true;
		}
		hs_get.Dispose();
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.green;
		if (hayInfo)
		{
			// GUI.Window returns the window's rectangle, so it is stored back into windowRect.
			windowRect = GUI.Window(0, windowRect, id => WindowFunction(), "MEJOR PUNTAJE");
		}
	}

	public virtual void WindowFunction()
	{
		int desplazamiento = 0;
		object[] pares = (object[])dataPairs;
		i = 0;
		// The loop stops one element short of the end, so the empty piece after a trailing newline
		// is not drawn. Each drawn line needs a comma, because par[1] is read. Rows step down 30
		// px from Screen.height - 420, so row 0 is at height - 420 and row 2 is at height - 360.
		for (; (int)i <= pares.Length - 2; desplazamiento += 30, i = (int)i + 1)
		{
			string[] par = (string[])pares[(int)i];
			GUI.Label(new Rect(Screen.width / 2 - 170, Screen.height - (420 - desplazamiento), 90f, 50f), par[0]);
			GUI.Label(new Rect(Screen.width / 2 + 150, Screen.height - (420 - desplazamiento), 90f, 50f), par[1]);
			GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height - (420 - desplazamiento), 90f, 50f), string.Empty + ((int)i + 1));
		}
	}

	public virtual void Main()
	{
	}
}
