// Stand-in for the UnityScript runtime (Boo.Lang.dll and UnityScript.Lang.dll), which no registry
// serves: only the members that the game's converted scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object valor) => Convert.ToInt32(valor);

		public static object Coerce(object valor, Type tipo) => Convert.ChangeType(valor, tipo);

		public static object op_Addition(string izquierda, object derecha) => izquierda + derecha;
	}
}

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
