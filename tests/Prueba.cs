using System.Linq;
using UnityEngine;
using Xunit;

// El motor sustituto guarda la escena en estático: las pruebas van una tras otra.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba empieza con una escena vacía en el segundo 0, como un arranque nuevo.
public abstract class Prueba
{
    protected Prueba()
    {
        PlayerLoop.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static int Cuantos(string nombre) =>
        Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == nombre);

    protected static void Cerca(Vector3 esperado, Vector3 real)
    {
        Assert.Equal(esperado.x, real.x, 4);
        Assert.Equal(esperado.y, real.y, 4);
        Assert.Equal(esperado.z, real.z, 4);
    }
}
