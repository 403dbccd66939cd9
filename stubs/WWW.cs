// Stand-in for UnityEngine.WWW and WWWForm: a request to a host that no server answers fails as an
// unreachable host does.
using System;
using System.Collections.Generic;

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
			error = "Couldn't resolve host name: " + new Uri(url).Host;
		}

		public static string EscapeURL(string s) => Uri.EscapeDataString(s);

		public void Dispose() { }
	}
}
