using UnityEngine;

/// <summary>
/// Marker component: only objects carrying it can be grabbed.
/// </summary>
public class esCojible : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
