/*
 * Plays the VideoPlayer on this GameObject into the same object's RawImage and loads
 * "animacion_inicio" once the last frame is reached. Start fetches both components, PlayVideo
 * prepares playback and hands the player's texture to the image, and Update watches the frame
 * index. VideoControl toggles pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class Empresa_info : MonoBehaviour
{
    private RawImage rawImage;
    private VideoPlayer videoPlayer;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        rawImage = GetComponent<RawImage>();
        videoPlayer = GetComponent<VideoPlayer>();
        StartCoroutine(PlayVideo());
    }

    IEnumerator PlayVideo()
    {
        videoPlayer.Prepare();
        WaitForSeconds waitForSeconds = new WaitForSeconds(1);

        while (!videoPlayer.isPrepared)
        {
            yield return waitForSeconds;
            break;
        }

        rawImage.texture = videoPlayer.texture;
        videoPlayer.Play();
    }

    void Update()
    {
        // frame is zero-based, so with a frameCount of 300 the match happens when frame is 299,
        // the final frame.
        if ((videoPlayer.frame +1) == (long)videoPlayer.frameCount)
        {
            Debug.Log("video terminado cambiemos de scene");
            SceneManager.LoadScene("animacion_inicio");
        }
    }

    public void VideoControl()
    {
        if (videoPlayer.isPlaying)
        {
            videoPlayer.Pause();
            return;
        }
        if (videoPlayer.isPaused)
        {
            videoPlayer.Play();
        }        
    }
}
