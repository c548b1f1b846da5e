/*
 * Shows the win or lose video panel chosen by the static Juego.ganaste_perdiste and returns to
 * "menu_juego" after a delay. Both panels start hidden: a value of 1 shows the lose panel for 5
 * seconds, 2 shows the win panel for 8 seconds, and any other value leaves both hidden with no
 * scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Animacion_g_p : MonoBehaviour
{
    public GameObject panel_video_ganar;
    public GameObject panel_video_perder;
    void Start()
    {
        Debug.Log(Juego.ganaste_perdiste);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        panel_video_ganar.gameObject.SetActive(false);
        panel_video_perder.gameObject.SetActive(false);
        Debug.Log(Juego.ganaste_perdiste);
        if (Juego.ganaste_perdiste == 1)
        {            
            panel_video_perder.gameObject.SetActive(true);
            StartCoroutine(OcultarPanel(5, panel_video_perder));
        }
        if (Juego.ganaste_perdiste == 2)
        {            
            panel_video_ganar.gameObject.SetActive(true);
            StartCoroutine(OcultarPanel(8, panel_video_ganar));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator OcultarPanel(int time, GameObject panel)
    {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene("menu_juego");
    }
}
