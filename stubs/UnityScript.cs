// Stand-in for the UnityScript runtime (UnityScript.Lang.dll), which no registry serves: only the
// members that the game's converted scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// UnityScript's growable Array: an index set past the end grows it.
	public class Array
	{
		private readonly List<object> elementos = new List<object>();

		public Array() { }

		public Array(IEnumerable fuente)
		{
			foreach (object elemento in fuente) elementos.Add(elemento);
		}

		public object this[int indice]
		{
			get => elementos[indice];
			set
			{
				while (elementos.Count <= indice) elementos.Add(null);
				elementos[indice] = value;
			}
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string texto) => int.Parse(texto);
	}
}
