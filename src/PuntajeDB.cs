/*
 * Reports a finished round's score to the hosting web page and to remote score scripts, keeping
 * all state in static fields shared by every instance. Start sends the score string, a scene
 * change and a game-ended event through Application.ExternalCall, using the user id held in
 * inicioDB.uidphp. Puntaje compares PlaneBehaviour.score against the best known score, taken from
 * inicioDB.puntajephp on its first call and from GetMaxPuntajeFinal afterwards. It then picks an
 * operation code and starts postScore and postScoreMax. funcionIdentificadorJuego separately
 * fetches a game identifier into identificadorJuego.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class PuntajeDB : MonoBehaviour
{
    
    
    /// <summary>
    /// False until Puntaje first posts; while false, Puntaje uses inicioDB.puntajephp as the best
    /// score, and once true it asks the server through GetMaxPuntajeFinal.
    /// </summary>
    public static bool leerIdentificadorJuego;
    
    /// <summary>
    /// Best score read by GetMaxPuntajeFinal, or the round's score right after a first-time post.
    /// </summary>
    public static int puntajephpFinal;
    
    public static object NIVEL;
    
    /// <summary>
    /// Operation code sent with both posts: 1 for a first score when the best known is 0, 2 when
    /// the round beats the best, 3 otherwise. Start also sets 1 above 8000, which Puntaje
    /// overwrites before posting.
    /// </summary>
    public static int op = 0;
    
    /// <summary>
    /// Sent as myform_iGame by postScoreMax; 0 until Start sets it to 1.
    /// </summary>
    public static int idgame = 0;
    
    /// <summary>
    /// Sent as myform_iEstado by postScore.
    /// </summary>
    public static int estado;
    
    /// <summary>
    /// Counts calls to Puntaje.
    /// </summary>
    public static int numeroJuegos = 0;
    
    public static object pasoJuego;
    
    public static object identificadorJuego;
    
    public static object identificadorUsuario;
    
    /// <summary>
    /// Sent unchanged as the myform_shash field of both score posts.
    /// </summary>
    public static string secretKey = "mySecretKey";
    
    /// <summary>
    /// GetMaxPuntajeFinal appends its query string directly, so this value ends with '?'.
    /// </summary>
    public static string UrlMaxPuntuacionFinal = "http://juegos.example/unity/getPuntuacionMaxima.php?";
    
    public static string addScoreMax = "http://juegos.example/unity/setScoreMaximo02.php";
    
    public static string addScoreUrl = "http://juegos.example/unity/setScoreJuego02.php";
    
    public static string highscoreUrl = "http://juegos.example/unity/getScoreJuego02.php";
    
    public static string idJuegoUrl = "http://juegos.example/unity/getIdJuego02.php";
    
    /// <summary>
    /// Score followed by '|', built in Start.
    /// </summary>
    public static string saved;
    
    public virtual void  Update()
    {
    }
    
    public virtual void  Start()
    {
        // A score of 9000 sets op to 1, while a score of 8000 leaves op unchanged.
        if (PlaneBehaviour.score > 8000)
        {
            op = 1;
        }
      
        // String concatenation turns a score of 1200 into "1200|".
        saved = PlaneBehaviour.score + "|";
        Debug.Log("saved : " + saved);
        SetSave(saved);
        // Reports scene 1, which SceneChanged sends as step 2 and current scene 1.
        SceneChanged(1);
        GameEnded(PlaneBehaviour.score);
        // Sets the game id that postScoreMax later sends; none of the external calls above read
        // it.
        idgame = 1;
    }
    
    public virtual void  SetSave(string saved)
    {
        // Calls the hosting page's JavaScript function SaveInfo, passing the user id from inicioDB
        // before the string.
        Application.ExternalCall("SaveInfo", inicioDB.uidphp, saved);
    }
    
    public virtual void  SceneChanged(int nivel)
    {
        // For nivel 1, this sends pasoNivelActual 2 and escAct 1.
        int pasoNivelActual = nivel + 1;
        int escAct = nivel;
        Application.ExternalCall("SceneChanged", inicioDB.uidphp, pasoNivelActual, escAct);
    }
    
    public virtual void  GameEnded(object puntajeNivel)
    {
        // The parameter is ignored; the call sends uidphp, 5, the current PlaneBehaviour.score, 1
        // and 1, in that order.
        Application.ExternalCall("GameEnded", inicioDB.uidphp, 5, PlaneBehaviour.score, 1, 1);
    }
    
    public virtual IEnumerator Puntaje()
    {
        // Incremented on every call, before any waiting.
        numeroJuegos = numeroJuegos + 1;
        int mejorPuntaje;
        // tomaremos la decision de si haremos el posted de los puntajes y maximos
        if (leerIdentificadorJuego)
        {
            // Waits for the server read so puntajephpFinal is current; if the request fails,
            // puntajephpFinal keeps its previous value.
            yield return StartCoroutine_Auto(GetMaxPuntajeFinal(inicioDB.uidphp));
            mejorPuntaje = puntajephpFinal;
        }
      
        else
        {
            // On the first call, the best score comes from inicioDB.puntajephp, which is filled by
            // inicioDB.GetMaxPuntaje.
            mejorPuntaje = inicioDB.puntajephp;
            identificadorJuego = 0;
        }

        // First-time case: there is no stored best and no previous post. Unlike the branches
        // below, it does not check DespliegaPuntaje.vioMaximos.
        if ((mejorPuntaje == 0) && (!(leerIdentificadorJuego)))
        {
            op = 1;
            leerIdentificadorJuego = true;
            // Both posts start without waiting and run concurrently, and this coroutine ends
            // before either finishes.
            StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, PlanetControl.aciertos, PlaneBehaviour.score, PlanetControl.comboPlanetaRealizado, op));
            StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, PlaneBehaviour.score, op));
            // Holds the posted score as the best until a later call reloads it through
            // GetMaxPuntajeFinal.
            puntajephpFinal = PlaneBehaviour.score;
        }
      
        else
        {
            // With a best of 500, a score of 700 gives op 2, while 400 or 500 gives op 3. Neither
            // branch posts while DespliegaPuntaje.vioMaximos is true.
            if (mejorPuntaje < PlaneBehaviour.score)
            {
                if (!(DespliegaPuntaje.vioMaximos))
                {
                    op = 2;
                    leerIdentificadorJuego = true;
                    StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, PlanetControl.aciertos, PlaneBehaviour.score, PlanetControl.comboPlanetaRealizado, op));
                    StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, PlaneBehaviour.score, op));
                }

            }

            else
            {
                if (!(DespliegaPuntaje.vioMaximos))
                {
                    op = 3;
                    leerIdentificadorJuego = true;
                    StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, PlanetControl.aciertos, PlaneBehaviour.score, PlanetControl.comboPlanetaRealizado, op));
                    StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, PlaneBehaviour.score, op));
                }

            }

        }

    }
    
    public virtual IEnumerator postScore(int estado, int uid, int acierto, int score, int trofeo, int op)
    {
        // The key is sent as is in the hash field; nothing is computed from it.
        string hash = secretKey;
        WWWForm formB;
        formB = new WWWForm();
        formB.AddField("myform_iEstado", estado);
        formB.AddField("myform_iUid", uid);
        formB.AddField("myform_iAcierto", acierto);
        formB.AddField("myform_iScore", score);
        formB.AddField("myform_iTrofeo", trofeo);
        formB.AddField("myform_shash", hash);
        formB.AddField("myform_iOp", op);
        WWW hs_post;
        // Passing a form makes WWW send a POST.
        hs_post = new WWW(addScoreUrl, formB);
        yield return hs_post;
        // A null or empty error means success; failures are only printed.
        if (!(string.IsNullOrEmpty(hs_post.error)))
        {
            print("There was an error posting the high score: " + hs_post.error);
        }

        // Dispose runs on both outcomes.
        hs_post.Dispose();
    }
    
    public virtual IEnumerator postScoreMax(int uid, int idgame, int score, int op)
    {
        string hash = secretKey;
        WWWForm formMax;
        formMax = new WWWForm();
        formMax.AddField("myform_iUid", uid);
        // This idgame is the parameter, which Puntaje fills from the static field.
        formMax.AddField("myform_iGame", idgame);
        formMax.AddField("myform_iScore", score);
        formMax.AddField("myform_iOp", op);
        formMax.AddField("myform_shash", hash);
        WWW hs_postMax;
        hs_postMax = new WWW(addScoreMax, formMax);
        yield return hs_postMax;
        if (!(string.IsNullOrEmpty(hs_postMax.error)))
        {
            print("There was an error posting the high score: " + hs_postMax.error);
        }

        hs_postMax.Dispose();
    }
    
    public virtual IEnumerator funcionIdentificadorJuego(int uid)
    {
        Debug.Log("************funcion uid:" + uid);
        WWWForm formJu;
        formJu = new WWWForm();
        formJu.AddField("myform_iUid", uid);
        WWW hs_get;
        // Posts the user id and reads the identifier from the first comma-separated field of the
        // first reply line.
        hs_get = new WWW(idJuegoUrl, formJu);
        yield return hs_get;
        if (!(string.IsNullOrEmpty(hs_get.error)))
        {
            print("There was an error getting the high score: " + hs_get.error);
        }

        else
        {
            char returnChar = '\n';
            char commaChar = ',';
            string[] dataLines;
            // Splitting on newline, then on comma, builds one string array per line.
            dataLines = hs_get.text.Split(returnChar);
            var buildDataPairs = new ArrayList();
            for (int i = 0; i < dataLines.Length; i++)
            {
                string[] dataPair;
                dataPair = dataLines[i].Split(commaChar);
                buildDataPairs.Add(dataPair);
            }

            object[] dataPairs;
            dataPairs = buildDataPairs.ToArray();
            // Stored as a string, and any further lines or fields are ignored.
            identificadorJuego = ((string[])dataPairs[0])[0];
            Debug.Log("identificadorJuego:" + identificadorJuego);
        }

        hs_get.Dispose();
    }
    
    public virtual IEnumerator GetMaxPuntajeFinal(int sUsuario)
    {
        int idJuego;
        // The game id is fixed at 2 here, independent of the static idgame.
        idJuego = 2;
        string URLFinal;
        // For sUsuario 42, the query sUsuario=42&idJuego=2 follows the '?' already in
        // UrlMaxPuntuacionFinal.
        URLFinal = UrlMaxPuntuacionFinal + "sUsuario=" + sUsuario + "&idJuego=" + idJuego;
        WWW wF;
        wF = new WWW(URLFinal);
        yield return wF;
        if (wF.error != null)
        {
            print(wF.error);
        }

        else
        {
            char returnChar = '\n';
            char commaChar = ',';
            string[] dataLines;
            dataLines = wF.text.Split(returnChar);
            var buildDataPairs = new ArrayList();
            for (int i = 0; i < dataLines.Length; i++)
            {
                string[] dataPair;
                dataPair = dataLines[i].Split(commaChar);
                buildDataPairs.Add(dataPair);
            }

            object[] dataPairs;
            dataPairs = buildDataPairs.ToArray();
            string puntajeMaximo;
            // A reply with no newline splits into one line and counts as no record, giving 0. So
            // 1500 followed by a newline gives 1500, while a bare 1500 gives 0.
            if (dataPairs.Length == 1)
            {
                puntajeMaximo = "0";
            }

            else
            {
                puntajeMaximo = ((string[])dataPairs[0])[0];
            }

            // int.Parse throws on a non-numeric first field, which ends the coroutine before
            // Dispose.
            puntajephpFinal = int.Parse(puntajeMaximo);
        }

        wF.Dispose();
    }
    
    public virtual void  Main()
    {
    }
}
