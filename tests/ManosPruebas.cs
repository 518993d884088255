/*
 * Drives the hand grabbers through OVRInput's host setters. Each step touches a ball with
 * Escena.Entra, moves a grip trigger (primary for the left hand, secondary for the right) and then
 * runs a frame so that the change is read. The tests check who holds the ball, its parent and
 * isKinematic, and the velocity it leaves with when let go.
 */
using UnityEngine;
using Xunit;
using static OVRInput;

public class ManosPruebas : Prueba
{
    [Fact]
    public void DosManosCogenUnaPelota_SoltarUnaLaMantiene_SoltarLaOtraLaLanza()
    {
        var p = Escena.Monta();
        // A turn of 90° about Y, which the thrown velocity below is expected to follow.
        p.trackingSpace.transform.rotation = new Quaternion(0, 0.70710678f, 0, 0.70710678f); // 90° sobre Y
        Escena.Corre(Escena.Paso);
        var pelota = p.pelotas[0];
        var cuerpo = pelota.GetComponent<Rigidbody>();
        Escena.Entra(p.manoIzquierda, pelota);
        Escena.Entra(p.manoDerecha, pelota);
        Set(Axis1D.PrimaryHandTrigger, 0.9f);
        Set(Axis1D.SecondaryHandTrigger, 0.9f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(pelota.GetInstanceID(), p.manos.getManoL());
        Assert.Equal(pelota.GetInstanceID(), p.manos.getManoR());
        Assert.True(cuerpo.isKinematic);

        // The right hand lets go while the left still holds: the ball stays kinematic and stays
        // parented to the left hand.
        Set(Axis1D.SecondaryHandTrigger, 0.1f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(0, p.manos.getManoR());
        Assert.Null(p.manoDerecha.objectInHandR);
        Assert.Equal(pelota, p.manoIzquierda.objectInHandL);
        Assert.Equal(p.manoIzquierda.transform, pelota.transform.parent);
        Assert.True(cuerpo.isKinematic);

        // The right hand grips again, and the ball is still in its trigger. When the left lets go,
        // the right keeps the ball.
        Set(Axis1D.SecondaryHandTrigger, 0.9f);
        Escena.Corre(Escena.Paso);
        Set(Axis1D.PrimaryHandTrigger, 0.1f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(0, p.manos.getManoL());
        Assert.Null(p.manoIzquierda.objectInHandL);
        Assert.Equal(pelota, p.manoDerecha.objectInHandR);
        Assert.Equal(p.manoDerecha.transform, pelota.transform.parent);
        Assert.True(cuerpo.isKinematic);

        // The expected velocity is the controller's velocity turned by the tracking space and
        // scaled by 1.7. Turned 90° about Y, (1, 0, 2) becomes (2, 0, −1), and times 1.7 that is
        // (3.4, 0, −1.7). The spin (0, 3, 0) lies on the turning axis and passes unscaled.
        SetLocalControllerVelocity(Controller.RTouch, new Vector3(1, 0, 2));
        SetLocalControllerAngularVelocity(Controller.RTouch, new Vector3(0, 3, 0));
        Set(Axis1D.SecondaryHandTrigger, 0.1f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(0, p.manos.getManoR());
        Assert.Null(pelota.transform.parent);
        Assert.False(cuerpo.isKinematic);
        Cerca(new Vector3(3.4f, 0, -1.7f), cuerpo.velocity);
        Cerca(new Vector3(0, 3, 0), cuerpo.angularVelocity);
    }

    [Fact]
    public void NoSeCogeLoQueNoEsCojible_UnGatilloDe0_2NiCogeNiSuelta_YUnaSolaManoLanza()
    {
        var p = Escena.Monta();
        Escena.Corre(Escena.Paso);
        var caja = new GameObject("caja");
        caja.AddComponent<Collider>();
        caja.AddComponent<Rigidbody>();
        // The box has a Collider and a Rigidbody but no esCojible, so the left hand is expected
        // not to take it.
        Escena.Entra(p.manoIzquierda, caja);
        Set(Axis1D.PrimaryHandTrigger, 0.9f);
        Escena.Corre(Escena.Paso);
        Assert.Null(p.manoIzquierda.objectInHandL);

        var pelota = p.pelotas[0];
        Escena.Entra(p.manoIzquierda, pelota);
        // A grip of 0.2 does not take the ball, but after 0.9 has taken it, 0.2 does not let it
        // go. Releasing takes the 0.1 below.
        Set(Axis1D.PrimaryHandTrigger, 0.2f);
        Escena.Corre(Escena.Paso);
        Assert.Null(p.manoIzquierda.objectInHandL);
        Set(Axis1D.PrimaryHandTrigger, 0.9f);
        Escena.Corre(Escena.Paso);
        Set(Axis1D.PrimaryHandTrigger, 0.2f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(pelota, p.manoIzquierda.objectInHandL);
        Assert.True(pelota.GetComponent<Rigidbody>().isKinematic);

        // Turned 90° about Y, (0, 0, 1) becomes (1, 0, 0), and times 1.7 that is (1.7, 0, 0).
        p.trackingSpace.transform.rotation = new Quaternion(0, 0.70710678f, 0, 0.70710678f);
        SetLocalControllerVelocity(Controller.LTouch, new Vector3(0, 0, 1));
        Set(Axis1D.PrimaryHandTrigger, 0.1f);
        Escena.Corre(Escena.Paso);
        Assert.Null(pelota.transform.parent);
        Assert.False(pelota.GetComponent<Rigidbody>().isKinematic);
        Cerca(new Vector3(1.7f, 0, 0), pelota.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void UnaManoCogeYLanzaConGravedad()
    {
        var p = Escena.Monta();
        var mano = new GameObject("mano");
        mano.AddComponent<Collider>();
        // This single-hand grabber sits on an object outside the tracking space, whose rotation is
        // still the identity here.
        var coge = mano.AddComponent<taltezoGrabMano>();
        Escena.Inspector(coge, "m_controller", Controller.RTouch);
        var pelota = p.pelotas[1];
        var cuerpo = pelota.GetComponent<Rigidbody>();
        // Gravity starts off, so the assertion below shows the throw turning it back on.
        cuerpo.useGravity = false;
        Escena.Corre(Escena.Paso);
        Escena.Entra(coge, pelota);
        Set(Axis1D.SecondaryHandTrigger, 0.9f);
        Escena.Corre(Escena.Paso);
        Assert.Equal(mano.transform, pelota.transform.parent);
        Assert.True(cuerpo.isKinematic);
        // A second ball enters while the first is held. The release below still throws the first.
        Escena.Entra(coge, p.pelotas[2]);
        Escena.Corre(Escena.Paso);

        // With no turn, (0, 1, 2) times 1.7 is (0, 1.7, 3.4), and the spin passes as it is.
        SetLocalControllerVelocity(Controller.RTouch, new Vector3(0, 1, 2));
        SetLocalControllerAngularVelocity(Controller.RTouch, new Vector3(1, 0, 0));
        Set(Axis1D.SecondaryHandTrigger, 0);
        Escena.Corre(Escena.Paso);
        Assert.Null(pelota.transform.parent);
        Assert.False(cuerpo.isKinematic);
        Assert.True(cuerpo.useGravity);
        Cerca(new Vector3(0, 1.7f, 3.4f), cuerpo.velocity);
        Cerca(new Vector3(1, 0, 0), cuerpo.angularVelocity);
    }
}
