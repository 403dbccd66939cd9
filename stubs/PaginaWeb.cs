// Stand-in for the web page that holds the web player: Application.ExternalCall reaches it. It
// answers GetInitialInfo with SendMessage, carrying the saved text, id and name that the host gave
// it, and keeps every call for reading.
using System.Collections.Generic;
using UnityEngine;

public static class PaginaWeb
{
	public static string guardado = "", id = "0", nombre = "";
	public static readonly List<string> llamadas = new List<string>();

	internal static void Recibe(string funcion, object[] args)
	{
		llamadas.Add(funcion + "(" + string.Join(", ", args) + ")");
		if (funcion != "GetInitialInfo") return;
		GameObject objeto = GameObject.Find((string)args[0]);
		objeto.SendMessage((string)args[1], guardado);
		objeto.SendMessage((string)args[2], id);
		objeto.SendMessage((string)args[3], nombre);
	}
}
