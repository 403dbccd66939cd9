// Stand-in for UnityEngine.WWW and WWWForm: each request, a GET with its query or a POST with its
// form fields, goes to the score server's stand-in in the same process and is done at once. A host
// that no server answers fails as an unreachable host does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly Dictionary<string, string> campos = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { campos[fieldName] = value; }

		public void AddField(string fieldName, int i) { campos[fieldName] = "" + i; }
	}

	public class WWW : IDisposable
	{
		public string error { get; }
		public string text { get; } = "";
		public bool isDone => true;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			Uri direccion = new Uri(url);
			ServidorPuntajes servidor = ServidorPuntajes.activo;
			if (servidor == null || !ServidorPuntajes.hosts.Contains(direccion.Host))
			{
				error = "Couldn't resolve host name: " + direccion.Host;
				return;
			}
			Dictionary<string, string> campos = direccion.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(par => par.Split('=', 2))
				.ToDictionary(par => Uri.UnescapeDataString(par[0]), par => Uri.UnescapeDataString(par.Length > 1 ? par[1] : ""));
			if (form != null) foreach (var campo in form.campos) campos[campo.Key] = campo.Value;
			text = servidor.Atiende(direccion.AbsolutePath, campos);
			if (text == null)
			{
				text = "";
				error = "404 Not Found";
			}
		}

		public static string EscapeURL(string s) => Uri.EscapeDataString(s);

		public void Dispose() { }
	}
}
