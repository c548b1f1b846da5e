/*
 * Plays the how-to-play video from streaming assets on a panel and moves on to the "juego" scene,
 * either when playback reaches a fixed frame or when a skip button calls siguienteUno. Start
 * builds the file path, PlayVideo prepares and starts the player, Update polls the frame each
 * frame, and VideoControlUno toggles pause from a UI button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using System.IO;

public class Animacion_como_jugar : MonoBehaviour
{
    public GameObject panel_uno;

    public VideoPlayer videoPlayer_uno;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        panel_uno.gameObject.SetActive(true);

        videoPlayer_uno.url = Path.Combine(Application.streamingAssetsPath, "como_jugar.mp4");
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
        // Checked every frame; the scene loads only when the player's current frame index equals
        // this value exactly.
        if (videoPlayer_uno.frame == 1141)
        {
            SceneManager.LoadScene("juego");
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

    public void siguienteUno()
    {
        videoPlayer_uno.Stop();
        SceneManager.LoadScene("juego");
    }
}
