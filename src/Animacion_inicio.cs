/*
 * Plays two intro videos in sequence from streaming assets, inicio.mp4 and then explicacion.mp4,
 * each in its own panel, before loading "menu_juego". Update switches to the second video when the
 * first player reaches a fixed frame, and leaves the scene when the second player reaches its own
 * fixed frame. siguienteUno and siguienteDos take the same steps from skip buttons. The videoDos
 * flag keeps the second check off until the second video has been started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using System.IO;

public class Animacion_inicio : MonoBehaviour
{
    public GameObject panel_uno;
    public GameObject panel_dos;

    public VideoPlayer videoPlayer_uno;
    public VideoPlayer videoPlayer_dos;

    bool videoDos;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        panel_uno.gameObject.SetActive(true);
        panel_dos.gameObject.SetActive(false);

        videoPlayer_uno.url = Path.Combine(Application.streamingAssetsPath, "inicio.mp4");
        // Both URLs are set here, so later PlayVideo calls on the second player only need to
        // prepare and play it.
        videoPlayer_dos.url = Path.Combine(Application.streamingAssetsPath, "explicacion.mp4");
        StartCoroutine(PlayVideo(videoPlayer_uno));
    }

    IEnumerator PlayVideo(VideoPlayer videoPlayer)
    {
        videoPlayer.Prepare();
        WaitForSeconds waitForSeconds = new WaitForSeconds(1);

        // The break ends the loop after its first pass, so Play runs after one one-second wait at
        // most.
        while (!videoPlayer.isPrepared)
        {
            yield return waitForSeconds;
            break;
        }

        videoPlayer.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (videoPlayer_uno.frame == 2441)
        {
            Debug.Log("el primer video se termino");
            panel_uno.gameObject.SetActive(false);
            panel_dos.gameObject.SetActive(true);
            videoDos = true;
            StartCoroutine(PlayVideo(videoPlayer_dos));
        }

        // While videoDos is false the second player's frame is not consulted, so the scene change
        // can only follow the switch to the second video.
        if (videoDos && videoPlayer_dos.frame == 3110)
        {
            Debug.Log("el segundo video se termino");
            SceneManager.LoadScene("menu_juego");
        }
    }

    void VideoControl(VideoPlayer videoPlayer){
        if (videoPlayer.isPlaying){
            videoPlayer.Pause();
            return;
        }
        if (videoPlayer.isPaused){
            videoPlayer.Play();
        }        
    }

    public void VideoControlUno()
    {
        VideoControl(videoPlayer_uno);
    }

    public void VideoControlDos()
    {
        VideoControl(videoPlayer_dos);
    }

    public void siguienteUno()
    {
        videoPlayer_uno.Stop();
        panel_uno.gameObject.SetActive(false);
        panel_dos.gameObject.SetActive(true);
        videoDos = true;
        StartCoroutine(PlayVideo(videoPlayer_dos));
    }

    public void siguienteDos()
    {
        videoPlayer_dos.Stop();
        Debug.Log("el segundo video se termino");
        SceneManager.LoadScene("menu_juego");
    }
}
