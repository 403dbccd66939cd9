// Stand-in for the portal's score server, in memory: WWW hands it the requests for the hosts that
// the game names. It answers from the users and the logged-in user that the host gives it, and from
// the games and best scores that the game posts.
using System.Collections.Generic;
using System.Linq;

public class ServidorPuntajes
{
	// The server that WWW reaches; with none, every request fails as for an unreachable host.
	public static ServidorPuntajes activo;
	public static readonly string[] hosts = { "juegos.example", "scores.example" };

	public readonly Dictionary<int, string> usuarios = new Dictionary<int, string>();
	public int usuarioConectado;
	public readonly Dictionary<int, int> mejores = new Dictionary<int, int>();
	// The last game that each user posted, with its form fields.
	public readonly Dictionary<int, Dictionary<string, string>> juegos = new Dictionary<int, Dictionary<string, string>>();

	// The reply, or null for a page that isn't there.
	internal string Atiende(string ruta, Dictionary<string, string> campos)
	{
		int uid = int.TryParse(campos.GetValueOrDefault("sUsuario") ?? campos.GetValueOrDefault("myform_iUid"), out int n) ? n : 0;
		switch (ruta)
		{
			case "/sites/default/files/prueba.php":
				return "" + usuarioConectado;
			case "/canales/espacio/tanque-lleno":
				return "<p>Tanque lleno</p><!-- $" + usuarioConectado + "* -->";
			case "/unity/getName.php":
				string nombre = usuarios.GetValueOrDefault(uid, "");
				if (campos["op"] == "1") return nombre + "\n";
				return juegos.TryGetValue(uid, out var juego) ? $"{nombre},2,1,{mejores.GetValueOrDefault(uid)},{juego["myform_iEstado"]}\n" : "";
			case "/unity/getPuntuacionMaxima.php":
				return mejores.TryGetValue(uid, out int mejor) ? mejor + "\n" : "";
			case "/unity/getScoreJuego02.php":
				return string.Concat(mejores.OrderByDescending(m => m.Value).Select(m => $"{usuarios.GetValueOrDefault(m.Key, "")},{m.Value}\n"));
			case "/unity/setScoreJuego02.php":
				juegos[uid] = campos;
				return "";
			case "/unity/setScoreMaximo02.php":
				mejores[uid] = System.Math.Max(mejores.GetValueOrDefault(uid), int.Parse(campos["myform_iScore"]));
				return "";
			case "/unity/getIdJuego02.php":
				return juegos.TryGetValue(uid, out var guardado) ? guardado["myform_iEstado"] + "\n" : "";
		}
		return null;
	}
}
