using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// These indices refer to the build settings scene list. Scene 0 is the one tiempo returns to
    /// when time runs out.
    /// </summary>
    public void escena1() {
        SceneManager.LoadScene(1);
    }
    public void escena2() {
        SceneManager.LoadScene(2);
    }
    public void escena3() {
        SceneManager.LoadScene(3);
    }
    public void escena4() {
        SceneManager.LoadScene(4);
    }
    public void salir() {
        Application.Quit();
    }
}
