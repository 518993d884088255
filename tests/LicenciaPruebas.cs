/*
 * Puts each licence behaviour alone on an object, runs four frames and checks how it reacts to a
 * refusal: by quitting, by leaving the stored month alone, or by asking for the scene "error".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// El servidor de licencias no está aquí: su sustituto siempre rechaza. Ninguna prueba da una respuesta válida.
public class LicenciaPruebas : Prueba
{
    [Fact]
    public void RentingCierraSiSeRechaza()
    {
        var r = new GameObject("licencia").AddComponent<renting>();
        r.cliente = "cliente";
        r.app = "app";
        Escena.Corre(1);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MensualCierraSiSeRechazaYNoGuardaElMes()
    {
        var m = new GameObject("licencia").AddComponent<mensual>();
        m.cliente = "cliente";
        m.app = "app";
        Escena.Corre(1);
        Assert.True(Application.quitRequested);
        // "last" still gives the default "0", so nothing was stored under that key.
        Assert.Equal("0", PlayerPrefs.GetString("last", "0"));
    }

    [Fact]
    public void NewrentingPideLaEscenaErrorSiSeRechaza()
    {
        new GameObject("licencia").AddComponent<newrenting>();
        Escena.Corre(1);
        Assert.Equal("error", SceneManager.requestedScene);
    }
}
