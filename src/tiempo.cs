/*
 * Counts down from totalTime (600 seconds by default) every frame and writes the time as mm:ss
 * into two texts. It loads scene 0 one second after the display reaches 00:00. paraTiempo freezes
 * the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tiempo : MonoBehaviour
{
    public Text timerText;
    public Text timerText2;
    public float totalTime = 600.0f;
    private bool shouldStop = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void paraTiempo() {
        shouldStop = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(!shouldStop) {
            totalTime -= Time.deltaTime;
            UpdateLevelTimer(totalTime);
        }
    }
    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);
        // Rounding the seconds can reach 60. For example, 119.6 s gives minutes 1 and seconds 60,
        // which is shown as 02:00.
        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }
        timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        timerText2.text = timerText.text;
        // The display already reads 00:00 at 0.4 s left, because seconds round to 0. shouldStop
        // then keeps Update from calling again, so Salir starts only once.
        if (minutes <=0 && seconds<=0)
        {
            shouldStop = true;
            StartCoroutine(Salir(1));
        }
    }
    IEnumerator Salir(float segundos)
    {
        yield return new WaitForSeconds(segundos);
        SceneManager.LoadScene(0);
    }
}
