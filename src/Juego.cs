using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Juego : MonoBehaviour
{
    public static bool play = false;
    public static bool nuevaVida = false;
    public static int life = 5;
    public static int score = 0;
    public static int ganaste_perdiste = 2;
    public static bool sonando = true;

    public Text nameText;
    public Text nameHeroeText;
    public Text tipoText;
    public Text feedbackText;
    public GameObject panelFeedback;
    public GameObject panelPause;
    public GameObject panelCarga;
    public GameObject residuos;
    public GameObject panelVideo;

    public int nivel;

    public GameObject panel_tutorial;

    public static string name;
    public static string tipo;
    public static string feedback;

    public Text lifeText;
    public Text scoreText;
    public Image imgFeedback;

    //Imagenes de como hubiera sido si...
    public Sprite v1;
    public Sprite v2;
    public Sprite v3;
    public Sprite h1;
    public Sprite h2;
    public Sprite h3;

    //vidas llenas o vacias
    public Image imgVidas;
    public Sprite vida1;
    public Sprite vida2;
    public Sprite vida3;

    //Musica y sonidos
    public AudioSource audioSource;
    public AudioClip destroysound;

    //videos 
    public VideoPlayer videoPlayer_uno;
    public static bool PAUSA_TOTAL = false;

    //cursores
    public Texture2D cursor_uno;
    public Texture2D cursor_dos;
    public Texture2D cursor_tres;

    public GameObject panel_informacion_caneca;
    
 
    void Start()
    {
        //activa la pantalla para que no se duerma
        Screen.sleepTimeout = SleepTimeout.NeverSleep; 

        SetCustomCursor(Menu_inicio.cursor); //cursores personalizados

        videoPlayer_uno.url = System.IO.Path.Combine(Application.streamingAssetsPath, "explicacion.mp4"); //video de informacion

        panelFeedback.gameObject.SetActive(false);
        panelPause.gameObject.SetActive(false);
     
        nameHeroeText.text = Menu_inicio.heroe;
        nameHeroeText.gameObject.SetActive(false);

        lifeText.text = life.ToString();
        scoreText.text = score.ToString();

        //Sonido Destroycounter
        audioSource.clip = destroysound;
        // The clip is started on both paths so that toggling mute later in silencio resumes sound
        // in place; when sound is off it still plays but muted, keeping audioSource.mute in step
        // with the static sonando across scenes.
        if (sonando)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Play();
            audioSource.mute = !audioSource.mute;
            
        }

        panelCarga.gameObject.SetActive(true); //panel que te muesta la carga del juego
        StartCoroutine(OcultarPanel(6, panelCarga));

        panel_tutorial.gameObject.SetActive(true);  //panel tutorial
        StartCoroutine(OcultarPanel(8, panel_tutorial));
    }

    //metodo que oculta los paneles de carga y panel_tutorial
    public IEnumerator OcultarPanel(int time, GameObject panel) 
    {
        yield return new WaitForSeconds(time);
        panel.gameObject.SetActive(false);
    }

    void Update()
    {
        // play is a static flag raised elsewhere; handling it here and clearing it shows the
        // feedback panel once per sorted item.
        if (play) 
        {            
            hacerElResto();
            play = false; 
        }

        lifeText.text = life.ToString(); 
        scoreText.text = score.ToString(); 
        // Only fires when something sets nuevaVida and the score is a multiple of 20, e.g. score
        // 40 with nuevaVida true gives one life; score 0 also qualifies, so a flag set before any
        // points are earned still grants a life.
        if (score % 20 == 0 && nuevaVida) //si la puntuacion llega a 20 recarga 1 vida
        {
            life++;
            // Clearing the flag keeps the extra life to one per signal, since the score stays a
            // multiple of 20 on later frames.
            nuevaVida = false;
        }

        // Only lives 1 to 3 change the sprite; at 4, 5 or 0 the last sprite shown stays in place.
        if (life == 3)
        {
            imgVidas.sprite = vida3;
        }

        if (life == 2)
            {
            imgVidas.sprite = vida2;
        }

        if (life == 1)
            {
            imgVidas.sprite = vida1;
        }

        // Closes the panel when the player reaches this exact frame; a frame skipped during
        // playback leaves the panel open until videoControlesDos runs.
        if (videoPlayer_uno.frame == 3110) //si termina el vide de informacion se cierra
        {
            Debug.Log("el video se termino");
            panelVideo.gameObject.SetActive(false);           
            audioSource.volume = 1f;
        }  

    }

    //metodo que hace que el juego haga lo mismo si estas mal o bien
    private void hacerElResto()
    {
        // A null feedback means the last item was sorted correctly; any text means a mistake, and
        // that text is shown to the player.
        if (feedback == null)
        {
            nameHeroeText.gameObject.SetActive(true);
            feedbackText.fontSize = 40;
            feedbackText.text = Menu_inicio.usuario + ", muy bien, estamos salvando el planeta";
            panelFeedback.GetComponent<Image>().color = new Color(0.3f, 0.8f, 0.3f, 0.6f);
            // The hero image follows the cursor choice from the menu, so cursor 1 pairs with h1
            // and so on; other values keep the previous sprite.
            switch (Menu_inicio.cursor) //cambiamos la imagen si quieres ser un heroe
            {
                case 1:
                    imgFeedback.sprite = h1;
                    break;
                case 2:
                    imgFeedback.sprite = h2;
                    break;
                case 3:
                    imgFeedback.sprite = h3;
                    break;
                default:
                    break;
            }
        }
        else
        {
            nameHeroeText.gameObject.SetActive(false);
            feedbackText.fontSize = 40;
            feedbackText.text = Menu_inicio.usuario + ", cuidado: " + feedback;
            panelFeedback.GetComponent<Image>().color = new Color(0.7f, 0.19f, 0.19f, 0.6f);
            // The integer overload of Random.Range excludes the upper bound, so num is 1, 2 or 3
            // and every case is covered.
            var num = Random.Range(1, 4); //elijo una  imagen cualquiera de las que si fallo estoy mal 
            print(num);
            switch (num)
            {
                case 1:
                    imgFeedback.sprite = v1;
                    break;
                case 2:
                    imgFeedback.sprite = v2;
                    break;
                case 3:
                    imgFeedback.sprite = v3;
                    break;
            }
        }
        nameText.text = name; //hago los cambios del feedback
        tipoText.text = tipo;
        panelFeedback.gameObject.SetActive(true);   //muestro el resultado
    }

    /// <summary>
    /// Lives are checked only after the player closes the feedback, so the result stays visible
    /// before any scene change.
    /// </summary>
    public void feedBackFin()
    {
        panelFeedback.gameObject.SetActive(false); //lo desactivo en el feedback, esta en el boton de continuar
        validarVidas();
    }

    //pausa el juego
    public void pause()
    {
        PAUSA_TOTAL = true;
        panelPause.gameObject.SetActive(true);
    }

    public void resume()
    {
        PAUSA_TOTAL = false;
        panelPause.gameObject.SetActive(false);
    }

    public void silencio()
    {
        audioSource.mute = !audioSource.mute;
        // Flips the static flag as well as the source, so the next scene's Start restores the same
        // mute state.
        sonando = !sonando;
    }

    public void video_residuos()
    {
        // Volume is restored when the player closes the video or it reaches its end.
        audioSource.volume = 0f;
        panelVideo.gameObject.SetActive(true);
        StartCoroutine(PlayVideo(videoPlayer_uno));
    }

    public void salir()
    {
        // The static pause flag outlives the scene, so it is cleared before leaving or the next
        // game would start paused.
        PAUSA_TOTAL = false;
        SceneManager.LoadScene("menu_juego");
    }

    //metodo que confirma si ganaste o perdiste la partida y si ganaste si va a otro nivel
    public void validarVidas() 
    {
        // Both checks can run in one call; the life > 0 test below keeps a loss from also being
        // treated as a win.
        if (life == 0)
        {
            print("perdiste");
            ganaste_perdiste = 1;
            SceneManager.LoadScene("animacion_ganar_perder");
        }

        // The level is won when every waste item under residuos is gone; ganaste_perdiste 2 marks
        // a win and 1 a loss for the result scene.
        if (residuos.gameObject.transform.childCount == 0 && life > 0)
        {
            print("ganaste");
            if (nivel == 1)
            {
                SceneManager.LoadScene("nivel_dos");
            }
            if (nivel == 2)
            {
                SceneManager.LoadScene("nivel_tres");
            }
            if (nivel == 3)
            {
                SceneManager.LoadScene("nivel_cuatro");
            }

            if (nivel == 4)
            {
                ganaste_perdiste = 2;
                SceneManager.LoadScene("animacion_ganar_perder");
            }
        }
    }


    //le pone el cursor personalizado dependiendo de la seleccion
    void SetCustomCursor(int tipo)
    {
        switch (tipo)
        {
            case 1:
                Cursor.SetCursor(cursor_uno, Vector2.zero, CursorMode.Auto);
                break;
            case 2:
                Cursor.SetCursor(cursor_dos, Vector2.zero, CursorMode.Auto);
                break;
            case 3:
                Cursor.SetCursor(cursor_tres, Vector2.zero, CursorMode.Auto);
                break;
        }
        Debug.Log("Custom cursor has been set.");
    }

    //metodo que reproduce el video de informacion
    IEnumerator PlayVideo(VideoPlayer videoPlayer)
    {
        videoPlayer.Prepare();
        WaitForSeconds esperame = new WaitForSeconds(1);
        // The loop waits at most one second because of the break, then Play is called whether or
        // not preparation finished.
        while (videoPlayer.isPrepared == false)
        {

            yield return esperame;
            break;
        }
        videoPlayer.Play();
    }

    public void VideoControl() //play y pause dentro del btn
    {
        // A video that was stopped is neither playing nor paused, so this button does nothing
        // then.
        if (videoPlayer_uno.isPlaying) 
        {
            videoPlayer_uno.Pause();
        }
        else if (videoPlayer_uno.isPaused)
        {
            videoPlayer_uno.Play();
        }

    }

    public void videoControlesDos() //para el video de informacion cierra el panel
    {
        Debug.Log("el video se termino");
        videoPlayer_uno.Stop();
        panelVideo.gameObject.SetActive(false);
        audioSource.volume = 1f;
    }

    public void ocultar_informacion_caneca() {
        panel_informacion_caneca.gameObject.SetActive(false);
    }
}
