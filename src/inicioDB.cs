/*
 * Gathers the current player's id, name and best score into static fields that PuntajeDB reads,
 * chiefly uidphp and puntajephp. Start asks the hosting page for initial info through
 * Application.ExternalCall and uses id if SetID has already changed it from "0". The user id can
 * also come from a web request in GetUsuarioDrupal or getidSession, and each of these starts
 * GetNameEstado. GetNameEstado either parses the player's record and starts GetMaxPuntaje, or
 * falls back to GetName, which then starts GetMaxPuntaje. Server replies are parsed as
 * newline-separated lines of comma-separated fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class inicioDB : MonoBehaviour
{
    
    /// <summary>
    /// Numeric user id, parsed from id or from a server reply; PuntajeDB passes it to its external
    /// calls and score posts.
    /// </summary>
    public static int uidphp;
    
    public static int juegoPuntajeUsuario;
    
    public static string juegoPuntajeUsuarioString;
    
    public static object juegoEstado;
    
    public static object PuntajeUsuarioMax;
    
    /// <summary>
    /// Requested by GetUsuarioDrupal, which takes the whole reply as the user id.
    /// </summary>
    public static string URL = "http://juegos.example/sites/default/files/prueba.php";
    
    public static string UrlName = "http://juegos.example/unity/getName.php?";
    
    public static string UrlMaxPuntuacion = "http://juegos.example/unity/getPuntuacionMaxima.php?";
    
    public static string sUsuario = string.Empty;
    
    public static string sName = string.Empty;
    
    public static string nombreJugador = string.Empty;
    
    /// <summary>
    /// Stays "0" until SetID replaces it, and Start treats "0" as no id supplied.
    /// </summary>
    public static string id = "0";
    
    public static string user;
    
    /// <summary>
    /// Best score from GetMaxPuntaje, or 0 when the server has no record; PuntajeDB uses it for its
    /// first score decision.
    /// </summary>
    public static int puntajephp;
    
    public static object identificadorJuego;
    
    public static object salasAbiertas;
    
    public static bool usuarioDatos;
    
    public static string saved;
    
    public virtual void  SetSave(string saved)
    {
        // A zero score sends nothing, and unlike PuntajeDB.SetSave, no user id is passed.
        if (PlaneBehaviour.score != 0)
        {
            Application.ExternalCall("SaveInfo", saved);
        }

    }
    
    public virtual void  SetID(string id)
    {
        inicioDB.id = id;
    }
    
    public virtual void  SetUser(string user)
    {
        inicioDB.user = user;
        // Also copied to nombreJugador, which GetNameEstado and GetName may later overwrite.
        nombreJugador = user;
    }
    
    public virtual void  Start()
    {
        // Passes the string datosDB and the names of the three setter methods to the page's
        // GetInitialInfo function. The id check below runs as soon as this call returns, without
        // waiting.
        Application.ExternalCall("GetInitialInfo", "datosDB", "SetSave", "SetID", "SetUser");
        if (id != "0")
        {
            sUsuario = id;
            // int.Parse throws if id is not numeric.
            uidphp = int.Parse(id);
        }
      
        else
        {
            DespliegaPuntaje.vioMaximos = false;
            // Whatever its earlier value, usuarioDatos ends up true on this path.
            if (!(usuarioDatos))
            {
                usuarioDatos = true;
            }

        }

    }
    
    public virtual void  SceneChanged(int nivel)
    {
        int pasoNivelActual = nivel + 1;
        int escAct = nivel;
        Application.ExternalCall("SceneChanged", uidphp, pasoNivelActual, escAct);
    }
    
    public virtual void  GameEnded(object puntajeNivel)
    {
        // The argument order here is 5, then uidphp, the reverse of PuntajeDB.GameEnded; the
        // parameter is ignored.
        Application.ExternalCall("GameEnded", 5, uidphp, PlaneBehaviour.score, 1, 1);
    }
    
    public virtual IEnumerator GetUsuarioDrupal()
    {
        WWW w;
        w = new WWW(URL);
        yield return w;
        if (w.error != null)
        {
            print(w.error);
        }

      
        else
        {
            // The whole reply body is the user id.
            sUsuario = w.text;
            // GetNameEstado runs up to its first yield before the parse below. It reads sUsuario,
            // not uidphp, so this order does not change its request.
            StartCoroutine_Auto(GetNameEstado(sUsuario));
            uidphp = int.Parse(sUsuario);
        }

    }
    
    public virtual IEnumerator GetNameEstado(object sUsuario)
    {

        
        int op;
        op = 0;
        string envioDatosA;
        // For id 42, the escaped query is sUsuario=42&op=0.
        envioDatosA = UrlName + "sUsuario=" + WWW.EscapeURL(Convert.ToString(sUsuario)) + "&op=" + op;
        WWW wFirst;
        wFirst = new WWW(envioDatosA);
        yield return wFirst;
        if (wFirst.error != null)
        {
            Debug.Log("no hay datos");
        }

        else
        {
            char returnCharP = '\n';
            char commaCharP = ',';
            string[] dataLinesP;
            dataLinesP = wFirst.text.Split(returnCharP);
            var buildDataPairsP = new ArrayList();
            for (int i = 0; i < dataLinesP.Length; i++)
            {
                string[] dataPairP;
                dataPairP = dataLinesP[i].Split(commaCharP);
                buildDataPairsP.Add(dataPairP);
            }

            object[] dataPairsP;
            dataPairsP = buildDataPairsP.ToArray();
            // More than one line means the reply held a newline. For example, jugador,2,1,300,0
            // plus a newline gives name jugador, game id 2, salasAbiertas 1, score 300 and state
            // 0. The first line needs five fields with integers in fields 1 to 4, or the parse
            // throws.
            if (dataPairsP.Length > 1)
            {
                string[] datosUsuario = (string[])dataPairsP[0];
                nombreJugador = datosUsuario[0];
                identificadorJuego = int.Parse(datosUsuario[1]);
                salasAbiertas = int.Parse(datosUsuario[2]);
                // The score is kept both as raw text and as an int.
                juegoPuntajeUsuarioString = datosUsuario[3];
                juegoPuntajeUsuario = int.Parse(datosUsuario[3]);
                juegoEstado = int.Parse(datosUsuario[4]);
                StartCoroutine_Auto(GetMaxPuntaje(sUsuario));
            }

            else
            {
                // A reply without a newline falls back to GetName, which requests with op 1.
                StartCoroutine_Auto(GetName(sUsuario));
            }

        }

    }
    
    public virtual IEnumerator GetName(object sUsuario)
    {
        int op;
        op = 1;
        string envioDatos;
        envioDatos = UrlName + "sUsuario=" + WWW.EscapeURL(Convert.ToString(sUsuario)) + "&op=" + op;
        WWW wD;
        wD = new WWW(envioDatos);
        yield return wD;
        if (wD.error != null)
        {
            Debug.Log("no hay datos");
        }

        else
        {
            char returnCharDa = '\n';
            char commaCharDa = ',';
            string[] dataLinesDa;
            dataLinesDa = wD.text.Split(returnCharDa);
            var buildDataPairsDa = new ArrayList();
            for (int i = 0; i < dataLinesDa.Length; i++)
            {
                string[] dataPairDa;
                dataPairDa = dataLinesDa[i].Split(commaCharDa);
                buildDataPairsDa.Add(dataPairDa);
            }

            object[] dataPairsDa;
            dataPairsDa = buildDataPairsDa.ToArray();
            string nombre;
            // Only the first comma-separated field of the first line is used as the name.
            nombre = ((string[])dataPairsDa[0])[0];
            nombreJugador = nombre;
        }

        // Runs even when the request failed, so the best score is still fetched.
        StartCoroutine_Auto(GetMaxPuntaje(sUsuario));
    }
    
    public virtual IEnumerator GetMaxPuntaje(object sUsuario)
    {

        string URLMaximo;
        // Concatenated directly, so for id 42 the query ends with sUsuario=42&idJuego=2.
        URLMaximo = UrlMaxPuntuacion + "sUsuario=" + sUsuario + "&idJuego=2";
        WWW w;
        w = new WWW(URLMaximo);
        yield return w;
        if (w.error != null)
        {
            print(w.error);
        }

        else
        {
            char returnChar = '\n';
            char commaChar = ',';
            string[] dataLines;
            dataLines = w.text.Split(returnChar);
            var buildDataPairs = new ArrayList();
            for (int i = 0; i < dataLines.Length; i++)
            {
                string[] dataPair;
                dataPair = dataLines[i].Split(commaChar);
                buildDataPairs.Add(dataPair);
            }

            object[] dataPairs;
            dataPairs = buildDataPairs.ToArray();
            // sName receives the whole raw reply, not a parsed field.
            sName = w.text;
            string puntajeMaximo;
            // Same rule as PuntajeDB.GetMaxPuntajeFinal: a reply with no newline counts as 0.
            if (dataPairs.Length == 1)
            {
                puntajeMaximo = "0";
            }

            else
            {
                puntajeMaximo = ((string[])dataPairs[0])[0];
            }

            // Stored as a string, while puntajephp gets the parsed int; the parse throws on
            // non-numeric text.
            PuntajeUsuarioMax = puntajeMaximo;
            puntajephp = int.Parse(puntajeMaximo);
        }

    }
    
    public virtual IEnumerator getidSession()
    {
        string URL;
        URL = "http://juegos.example/canales/espacio/tanque-lleno";
        WWW w;
        w = new WWW(URL);
        yield return w;
        if (w.error != null)
        {
            print(w.error);
        }

      
        else
        {
            // This reply is split on '$' into segments, and each segment is split on '*'.
            char returnCharP = '$';
            char commaCharP = '*';
            string[] dataLinesP;
            dataLinesP = w.text.Split(returnCharP);
            var buildDataPairsP = new ArrayList();
            for (int i = 0; i < dataLinesP.Length; i++)
            {
                string[] dataPairP;
                dataPairP = dataLinesP[i].Split(commaCharP);
                buildDataPairsP.Add(dataPairP);
            }

            object[] dataPairsP;
            dataPairsP = buildDataPairsP.ToArray();
            // The id is the first '*' field of the second '$' segment, so a reply abc$42*x gives
            // 42. With fewer than two segments, nothing changes.
            if (dataPairsP.Length > 1)
            {
                sUsuario = ((string[])dataPairsP[1])[0];
                uidphp = int.Parse(sUsuario);
                // Released only on this path, before the follow-up lookup starts.
                w.Dispose();
                StartCoroutine_Auto(GetNameEstado(sUsuario));
            }

        }

    }
    
    public virtual void  Main()
    {
    }
}
