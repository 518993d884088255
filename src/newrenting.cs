/*
 * On Android, reads a serial number from a native Java class and posts a fixed key to a server
 * page named after that serial. A network or HTTP error loads the "error" scene. A successful
 * response only clears deboCerrar. leeCodigo decodes a reply one character at a time into digits
 * and quits the application unless the digits equal clave. Controlador quits after a delay if
 * deboCerrar is still set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;

public class newrenting : MonoBehaviour
{
    int clave;
    bool deboCerrar;
    AndroidJavaObject jo;
    string numeroSerie;
    // Start is called before the first frame update
    void Start()
    {
        // Unity's player class exposes the running Android activity through its static
        // currentActivity field.
        AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
        // Instantiating our java class    
        jo = new AndroidJavaObject("taltezo.com.gun.bluegun");
        // The serial becomes part of the request path, so each device requests its own page.
        numeroSerie = jo.Call<String>("getSerialNumber");
        StartCoroutine(GetText());
    }

    IEnumerator GetText() {
        // The fixed key is sent as form field "d".
        clave = 6666666;
        string url = "http://licensing.example/r/"+numeroSerie+".php";
        Debug.Log(url);
        var form = new WWWForm();
        form.AddField("d", clave.ToString());
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            // Both branches load the same scene, so a 404 for this serial and every other failure
            // end the same way.
            if (www.responseCode == 404)
            {
                SceneManager.LoadScene("error");
            }
            else
            {
                SceneManager.LoadScene("error");
            }
        }
        else
        {
            // The response body is not read, so any successful status counts as a pass.
            deboCerrar = false;
        }
    }
    void Update(){
        
    }

     /// <summary>
     /// For example, a six-character reply whose characters each map to a digit yields a six-digit
     /// string, which is parsed and compared with clave.
     /// </summary>
     void leeCodigo(string t) {
        string codigo = "";
        for(int i=0;i<t.Length;i++) {
            codigo = codigo + descodifica(t[i].ToString());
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
    /// <summary>
    /// Each listed letter maps to one digit, and every other character falls through to "0".
    /// </summary>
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
        return "0";
    }

   
    IEnumerator Controlador(float segundos) {
        yield return new WaitForSeconds(segundos);
        // deboCerrar is never initialised in this class, so it starts as false.
        if(deboCerrar) { Application.Quit(); }
    }
}
