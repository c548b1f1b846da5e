/*
 * Collects the player and hero names, validates them, and starts a game at one of three levels
 * picked by button. Start shows a tutorial panel that hides itself after four seconds. The
 * comenzar buttons all go through comenzarJuego, which either shows a warning panel or stores the
 * choice in static fields, resets Juego's life and score, and loads "como_jugar".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_inicio : MonoBehaviour
{
    public GameObject panel_tutorial;
    public GameObject panel_advertencia;

    public InputField iField;
    public InputField iField_nombre_heroe;

    /// <summary>
    /// Static so the chosen value, set from cursor_entrada in comenzarJuego, stays readable after
    /// the scene change.
    /// </summary>
    public static int cursor = 1;

    public static string usuario;
    public static string heroe;
    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        usuario = "x";
        heroe = "y";
        panel_tutorial.gameObject.SetActive(true);
        panel_advertencia.gameObject.SetActive(false);
        StartCoroutine(quitarTutorial(4.0f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void atras()
    {
        SceneManager.LoadScene("principal");
    }

    IEnumerator quitarTutorial(float time)
    {
        yield return new WaitForSeconds(time);
        panel_tutorial.gameObject.SetActive(false);
    }

    void comenzarJuego(int cursor_entrada)
    {
        // usuario and heroe take the typed text before validation, so the static fields hold it
        // even when the check below fails.
        usuario = iField.text; //obtenemos el nombre del usuario introducido.
        heroe = iField_nombre_heroe.text; //obtenemos el nombre del heroe introducido.
        Debug.Log(usuario+"-"+heroe);
        // Each name must be 4 to 10 characters long and the two must differ; for example "Ana"
        // with "Zorro" fails on length, and "Lucas" with "Lucas" fails on equality.
        if (usuario.Length < 4 || usuario.Length > 10 || heroe.Length < 4 || heroe.Length > 10 || usuario.Equals(heroe)) 
        { 
            //controlamos que los nombre esten entre 4 y 10 caracteres.
            Debug.Log("ingresa un nombre de mas de 4 caracteres"); 
            panel_advertencia.gameObject.SetActive(true); 
        }
        else 
        {
            Debug.Log("hola: "+usuario);
            Debug.Log("cursor: "+cursor_entrada);
            cursor = cursor_entrada;
            Juego.life = 5;
            Juego.score = 0;
            SceneManager.LoadScene("como_jugar");
        }
    }

    public void ocultar_panel()
    {
        panel_advertencia.gameObject.SetActive(false);
    }

    public void comenzar_uno()
    {
        comenzarJuego(1);
    }

    public void comenzar_dos()
    {
        comenzarJuego(2);
    }

    public void comenzar_tres()
    {
        comenzarJuego(3);
    }
}
