/*
 * Runs a license check at most once per calendar month. On start it compares the stored month with
 * the current two-digit month, and if they differ it requests a code from a server and decodes it.
 * The application quits unless the decoded number matches the random key it sent. The key stays in
 * clave between the request and leeCodigo, and deboCerrar carries the result, so the month is
 * saved only after a match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mensual : MonoBehaviour
{
    string url = "http://licensing.example/renting/renta.php?d=";
    public string cliente;
    public string app;
    int clave;
    bool deboCerrar = true;
    string lastmes = "";

    // Start is called before the first frame update
    void Start()
    {
        // The "last" key defaults to "0", which never equals a two-digit month, so the first run
        // always checks.
        lastmes = PlayerPrefs.GetString("last","0");
        string a= System.DateTime.Now.ToString("MM");
        if(lastmes!=a)
        StartCoroutine(getRentingDatos());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator getRentingDatos() {
        // The integer overload of Random.Range excludes the upper bound, so the key is a six-digit
        // number from 600000 to 999998.
        clave = Random.Range(600000,999999);
        // Client, app and key are joined with no separators, so the server receives them as one
        // run of characters.
        url = url + cliente + app + clave;
        Debug.Log("Send to:" + url);
        WWW www = new WWW(url);
        yield return(www);

        if(www.error==null) {
            Debug.Log(www.text);
            leeCodigo(www.text);
            string a= System.DateTime.Now.ToString("MM");
            // deboCerrar is false here only when leeCodigo matched, because a mismatch has already
            // asked the application to quit.
            if(!deboCerrar) PlayerPrefs.SetString("last",a);
        }
        else {
            Debug.Log("ERROR: " + www.error);
            Application.Quit();
        }
    }
    void leeCodigo(string texto) {
        string codigo = "";
        for(int i=0;i<texto.Length;i++) {
            // Each reply character becomes exactly one digit, so a matching reply has six
            // characters for a six-digit key.
            codigo = codigo + descodifica(texto[i].ToString());
        }
        Debug.Log(codigo);
        if(int.Parse(codigo)==clave) {
            deboCerrar = false;
        }
        else {
            deboCerrar = true;
            Application.Quit();
        }
    }
    string descodifica(string t) {
        switch(t) {
            case "d":
            case "C":
                return "0";
            case "g":
            case "B":
                return "1";
            case "j":
            case "A":
                return "2";
            case "i":
            case "D":
                return "3";
            case "h":
            case "E":
                return "4";
            case "c":
            case "F":
                return "5";
            case "f":
            case "G":
                return "6";
            case "a":
            case "J":
                return "7";
            case "e":
            case "I":
                return "8";
            case "b":
            case "H":
                return "9";
        }
        // Any character not listed, including digits and whitespace, becomes "0".
        return "0";
    }

   
    IEnumerator Controlador(float segundos) {
        yield return new WaitForSeconds(segundos);
        if(deboCerrar) { Application.Quit(); }
    }
}
