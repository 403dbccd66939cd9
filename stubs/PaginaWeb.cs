// Stand-in for the web page that holds the web player: Application.ExternalCall reaches it, and it
// keeps every call for reading.
using System.Collections.Generic;

public static class PaginaWeb
{
	public static readonly List<string> llamadas = new List<string>();

	internal static void Recibe(string funcion, object[] args)
	{
		llamadas.Add(funcion + "(" + string.Join(", ", args) + ")");
	}
}
