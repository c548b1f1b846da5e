/*
 * Button handlers for the main menu that switch between the "principal", "info" and
 * "animacion_inicio" scenes or quit the application, with screen sleep turned off on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_principal : MonoBehaviour
{
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
  
    public void play()
    {
        SceneManager.LoadScene("animacion_inicio");  
    }

    public void btn_informacion()
    {
        SceneManager.LoadScene("info");
    }

    public void atras_scene_info()
    {
        SceneManager.LoadScene("principal");
    }

    public void exit()
    {
        Application.Quit();
    }
}
