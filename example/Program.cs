// Ejemplo: hace la parte del anfitrión, la que en el casco hace Unity: monta la escena del juego con
// las clases de src/ y los valores de su inspector, y corre sus frames en el motor sustituto de stubs/.
// No lleva componente de licencia: las partidas empiezan detrás de esa comprobación.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the scene objects that Main and the tests reach after Escena.Monta has built them.
/// </summary>
public class Partida
{
    public GameObject trackingSpace;
    public manosManager manos;
    public cojeConMano manoIzquierda, manoDerecha;
    public GameObject[] pelotas = new GameObject[3];
    public encesta canasta;
    public repone suelo;
    public tiempo reloj;
}

public static class Escena
{
    /// <summary>
    /// A quarter second is exact in binary, so the running sum in Corre never drifts. Corre(1) runs
    /// exactly 4 frames, and Corre(2.75f) runs 11.
    /// </summary>
    public const float Paso = 0.25f;

    // Pone un campo como el serializador de Unity: por reflexión cuando no es público.
    public static void Inspector(object componente, string campo, object valor) =>
        componente.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(componente, valor);

    // El motor dispara el trigger de quien recibe con el Collider de lo que entra.
    public static void Entra(Component donde, GameObject que) =>
        donde.gameObject.SendMessage("OnTriggerEnter", que.GetComponent<Collider>());

    // Corre frames de Paso segundos durante ese tiempo.
    public static void Corre(float segundos, Action trasCadaFrame = null)
    {
        // The number of frames is segundos divided by Paso, rounded up. Corre(0.1f) still runs one
        // frame, and Corre(0) or a negative time runs none.
        for (float t = 0; t < segundos; t += Paso)
        {
            PlayerLoop.RunFrame(Paso);
            // The callback sees each frame's state after Update and the due coroutines have run.
            trasCadaFrame?.Invoke();
        }
    }

    /// <summary>
    /// Builds the scene with no frame run, so no Start has been called yet.
    /// </summary>
    public static Partida Monta()
    {
        var p = new Partida();
        var rig = new GameObject("OVRCameraRig");
        p.trackingSpace = new GameObject("TrackingSpace");
        // With TrackingSpace under OVRCameraRig, GameObject.Find("/OVRCameraRig/TrackingSpace")
        // resolves. Transform keeps positions in world space and only records the parent.
        p.trackingSpace.transform.SetParent(rig.transform);
        p.manos = new GameObject("manosManager").AddComponent<manosManager>();
        p.manoIzquierda = Mano("manoIzquierda", OVRInput.Controller.LTouch, p.trackingSpace);
        p.manoDerecha = Mano("manoDerecha", OVRInput.Controller.RTouch, p.trackingSpace);
        var sitios = new GameObject[3];
        // Spot i sits at x = i − 1, so the three spots are at (−1, 1, 1), (0, 1, 1) and (1, 1, 1).
        // Each ball starts on its spot, with its tag equal to its name (pelota1 to pelota3) and a
        // Collider so that Escena.Entra can pass one to a trigger.
        for (int i = 0; i < 3; i++)
        {
            string nombre = "pelota" + (i + 1);
            sitios[i] = new GameObject("sitio" + nombre);
            sitios[i].transform.position = new Vector3(i - 1, 1, 1);
            p.pelotas[i] = new GameObject(nombre) { tag = nombre };
            p.pelotas[i].transform.position = sitios[i].transform.position;
            p.pelotas[i].AddComponent<esCojible>();
            p.pelotas[i].AddComponent<Rigidbody>();
            p.pelotas[i].AddComponent<Collider>();
        }
        p.canasta = new GameObject("canasta").AddComponent<encesta>();
        p.canasta.gameObject.AddComponent<Collider>();
        // With 2 points each, the two balls scored in the tests add up to "4".
        p.canasta.points = 2;
        p.canasta.texto = Texto("marcador");
        p.canasta.texto2 = Texto("marcador2");
        p.suelo = new GameObject("suelo").AddComponent<repone>();
        p.suelo.gameObject.AddComponent<Collider>();
        // The floor gets the spots, not the balls. The tests expect a fallen ball's copy to appear
        // at its spot's position.
        p.suelo.pelota1 = sitios[0];
        p.suelo.pelota2 = sitios[1];
        p.suelo.pelota3 = sitios[2];
        p.reloj = new GameObject("reloj").AddComponent<tiempo>();
        p.reloj.timerText = Texto("reloj1");
        p.reloj.timerText2 = Texto("reloj2");
        return p;
    }

    static cojeConMano Mano(string nombre, OVRInput.Controller mando, GameObject padre)
    {
        var mano = new GameObject(nombre);
        mano.transform.SetParent(padre.transform);
        mano.AddComponent<Collider>();
        var coge = mano.AddComponent<cojeConMano>();
        // The controller is set by reflection, as Unity's inspector would set it: LTouch for the
        // left hand and RTouch for the right.
        Inspector(coge, "m_controller", mando);
        return coge;
    }

    /// <summary>
    /// A new Text starts with an empty string, and the tests compare against that.
    /// </summary>
    static Text Texto(string nombre) => new GameObject(nombre).AddComponent<Text>();
}

public static class Programa
{
    /// <summary>
    /// Holds the last snapshot printed, from key to description. Observa compares against it and
    /// then replaces it, so only changes are written.
    /// </summary>
    static Dictionary<string, string> visto = new Dictionary<string, string>();

    public static void Main()
    {
        var p = Escena.Monta();
        // With 20 s on the countdown, the loop at the end stops once it has run out and a scene
        // has been asked for.
        p.reloj.totalTime = 20;
        Action observa = () => Observa(p);
        // The first frame runs every Start and prints the whole initial scene, since nothing has
        // been seen yet.
        Escena.Corre(Escena.Paso, observa);

        Console.WriteLine("-- la mano derecha toca pelota1 y aprieta el gatillo");
        Escena.Entra(p.manoDerecha, p.pelotas[0]);
        // The secondary hand trigger is the right hand's. The ball must already be inside the
        // hand's trigger when the grip is read in the next frames.
        OVRInput.Set(OVRInput.Axis1D.SecondaryHandTrigger, 0.9f);
        Escena.Corre(1, observa);

        Console.WriteLine("-- la lanza: suelta el gatillo con el mando en movimiento");
        // The velocities are set before the trigger is let go, so the frame that sees the release
        // also reads the throw.
        OVRInput.SetLocalControllerVelocity(OVRInput.Controller.RTouch, new Vector3(0, 2, 3));
        OVRInput.SetLocalControllerAngularVelocity(OVRInput.Controller.RTouch, new Vector3(1, 0, 0));
        OVRInput.Set(OVRInput.Axis1D.SecondaryHandTrigger, 0);
        Escena.Corre(1, observa);

        Console.WriteLine("-- pelota1 entra en la canasta");
        Escena.Entra(p.canasta, p.pelotas[0]);
        Escena.Corre(1, observa);

        Console.WriteLine("-- y cae al suelo; la cuenta atrás sigue hasta el final");
        Escena.Entra(p.suelo, p.pelotas[0]);
        // This goes one frame at a time until some behaviour loads a scene. LoadScene destroys
        // every scene object, so nothing more happens after that.
        while (SceneManager.requestedScene == null)
            Escena.Corre(Escena.Paso, observa);
        Console.WriteLine($"[{Time.time,6:F2} s] escena pedida: {SceneManager.requestedScene}");
    }

    // Escribe lo que ve el jugador cuando cambia: los textos, lo que sostiene cada mano, las pelotas
    // y lo que se pone en la escena o se destruye.
    static void Observa(Partida p)
    {
        // After a scene load the scene is empty, so without this return every key would print as
        // destroyed.
        if (SceneManager.requestedScene != null) return;
        var ahora = new Dictionary<string, string>();
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
            ahora[t.gameObject.name + " #" + t.gameObject.GetInstanceID()] = "en la escena, en " + t.position;
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>())
            ahora["texto " + t.gameObject.name] = t.text;
        foreach (var r in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
            ahora[r.gameObject.name] = r.isKinematic ? "cogida" : $"suelta, velocidad {r.velocity}, giro {r.angularVelocity}";
        // A destroyed object reads as false here, so a hand whose held object was destroyed prints
        // "nada".
        ahora["manoIzquierda sostiene"] = p.manoIzquierda.objectInHandL ? p.manoIzquierda.objectInHandL.name : "nada";
        ahora["manoDerecha sostiene"] = p.manoDerecha.objectInHandR ? p.manoDerecha.objectInHandR.name : "nada";
        // Prints keys that are new or whose description changed since the last frame.
        foreach (var k in ahora.Keys.Where(k => !visto.TryGetValue(k, out var v) || v != ahora[k]))
            Console.WriteLine($"[{Time.time,6:F2} s] {k}: {ahora[k]}");
        // Keys seen before but missing now belong to objects that were destroyed.
        foreach (var k in visto.Keys.Except(ahora.Keys))
            Console.WriteLine($"[{Time.time,6:F2} s] {k}: destruido");
        visto = ahora;
    }
}
