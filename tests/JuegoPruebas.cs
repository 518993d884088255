/*
 * Checks the scene from Escena.Monta: scoring in the hoop and the star it spawns, a fallen ball
 * put back on its spot, extra balls from 60 s on, the countdown and its end, and the menu's scene
 * loads. Most tests run frames of Escena.Paso and assert on texts, object counts and
 * SceneManager.requestedScene. The times used are on the scene clock, where the first frame ends
 * at 0.25 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JuegoPruebas : Prueba
{
    [Fact]
    public void EncestarSumaEnLosDosTextosYPoneUnaEstrellaQueDura3s()
    {
        var p = Escena.Monta();
        Escena.Corre(Escena.Paso);
        Escena.Entra(p.canasta, p.pelotas[0]);
        Escena.Entra(p.canasta, p.pelotas[2]);
        // Two balls at 2 points each give "4", written to both texts.
        Assert.Equal("4", p.canasta.texto.text);
        Assert.Equal("4", p.canasta.texto2.text);
        var estrella = GameObject.Find("/estrella(Clone)");
        Cerca(new Vector3(-0.66f, 2.41f, 11.79f), estrella.transform.position);
        // The star appears at 0.25 s. After 11 more frames the clock reads 3.0 s and the star is
        // still there; on the frame reaching 3.25 s it is gone, so it lasts 3 s.
        Escena.Corre(2.75f);
        Assert.True(estrella);
        Escena.Corre(Escena.Paso);
        Assert.Equal(0, Cuantos("estrella(Clone)"));
    }

    [Fact]
    public void OtraEtiquetaNoPuntua()
    {
        var p = Escena.Monta();
        // The hand keeps GameObject's default tag "Untagged", so the score text stays empty.
        Escena.Entra(p.canasta, p.manoDerecha.gameObject);
        Assert.Equal("", p.canasta.texto.text);
        Assert.Equal(0, Cuantos("estrella(Clone)"));
    }

    [Fact]
    public void LaPelotaQueCaeSeReponeEnSuSitioYSeDestruyeA12s()
    {
        var p = Escena.Monta();
        Escena.Corre(Escena.Paso);
        Escena.Entra(p.suelo, p.pelotas[1]);
        Cerca(p.suelo.pelota2.transform.position, GameObject.Find("/pelota2(Clone)").transform.position);
        // The ball fell at 0.25 s. At 12.0 s it is still there and at 12.25 s it is destroyed,
        // while its one copy stays.
        Escena.Corre(11.75f);
        Assert.True(p.pelotas[1]);
        Escena.Corre(Escena.Paso);
        Assert.False(p.pelotas[1]);
        Assert.Equal(1, Cuantos("pelota2(Clone)"));
    }

    [Fact]
    public void DesdeLos60sUnaPelota1Cada10s()
    {
        Escena.Monta();
        Escena.Corre(Escena.Paso);
        // The clock reads 60.0 s with no extra ball. The first appears at 60.25 s, and the next 10
        // s later, at 70.25 s.
        Escena.Corre(59.75f);
        Assert.Equal(0, Cuantos("pelota1(Clone)"));
        Escena.Corre(Escena.Paso);
        Assert.Equal(1, Cuantos("pelota1(Clone)"));
        Escena.Corre(9.75f);
        Assert.Equal(1, Cuantos("pelota1(Clone)"));
        Escena.Corre(Escena.Paso);
        Assert.Equal(2, Cuantos("pelota1(Clone)"));
    }

    [Fact]
    public void CuentaAtrasEnLosDosTextosHastaParaTiempo()
    {
        var p = Escena.Monta();
        p.reloj.totalTime = 90;
        // Forty frames take 10 s off 90, leaving 80 s, which shows as "01:20".
        Escena.Corre(10);
        Assert.Equal("01:20", p.reloj.timerText.text);
        Assert.Equal("01:20", p.reloj.timerText2.text);
        p.reloj.paraTiempo();
        Escena.Corre(5);
        Assert.Equal(80, p.reloj.totalTime);
        Assert.Equal("01:20", p.reloj.timerText.text);
    }

    [Fact]
    public void Con59_6SegundosMuestra01_00()
    {
        var p = Escena.Monta();
        // After one frame, 59.6 s are left, and the text shows "01:00" rather than "00:59".
        p.reloj.totalTime = 59.85f;
        Escena.Corre(Escena.Paso);
        Assert.Equal("01:00", p.reloj.timerText.text);
    }

    [Fact]
    public void UnSegundoTrasEl00_00SePideLaEscena0()
    {
        var p = Escena.Monta();
        p.reloj.totalTime = 1;
        // The clock reaches 0.5 s and the text already reads "00:00". Nothing is asked for at 1.25
        // s; scene 0 is asked for on the frame reaching 1.5 s.
        Escena.Corre(0.5f);
        Assert.Equal("00:00", p.reloj.timerText.text);
        Escena.Corre(0.75f);
        Assert.Null(SceneManager.requestedScene);
        Escena.Corre(Escena.Paso);
        Assert.Equal(0, SceneManager.requestedScene);
    }

    [Fact]
    public void ElMenuCargaLasEscenas1a4YSalirCierra()
    {
        // The menu is driven by direct calls, with no frame run.
        var m = new GameObject("menu").AddComponent<menu>();
        m.escena1();
        Assert.Equal(1, SceneManager.requestedScene);
        m.escena2();
        Assert.Equal(2, SceneManager.requestedScene);
        m.escena3();
        Assert.Equal(3, SceneManager.requestedScene);
        m.escena4();
        Assert.Equal(4, SceneManager.requestedScene);
        Assert.False(Application.quitRequested);
        m.salir();
        Assert.True(Application.quitRequested);
    }
}
