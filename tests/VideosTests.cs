/*
 * Tests the scripts that play a video and then change scene. The stub's player advances one video
 * frame for each engine frame, and only while playing. Each test runs a counted number of frames
 * and checks that the scene is still prueba one frame before the expected change and has changed
 * one frame after, which fixes when each script moves on. Pause and skip buttons are checked along
 * the way.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class VideosTests : Prueba
{
    [Fact]
    public void ElVideoDeLaEmpresaSeMuestraYPasaAlInicioEnSuUltimoCuadro()
    {
        // The player, the image and the script share one object, and the clip gives the player a
        // length of 300 frames, which Escena.Montar would not set.
        var objeto = new GameObject("empresa");
        var imagen = objeto.AddComponent<RawImage>();
        var video = objeto.AddComponent<VideoPlayer>();
        video.clip = new VideoClip { frameCount = 300 };
        var empresa = objeto.AddComponent<Empresa_info>();
        Engine.Frames();
        Assert.True(video.isPlaying);
        Assert.Same(video.texture, imagen.texture);
        empresa.VideoControl();
        Assert.True(video.isPaused);
        empresa.VideoControl();
        Assert.True(video.isPlaying);

        // Counting the first frame, 299 frames bring the player to frame 299, where the stub ends
        // a 300-frame clip (300 − 1). The scene changes on that frame and not on the one before
        // it.
        Engine.Frames(297);
        Assert.Equal("prueba", Actual());
        Engine.Frames();
        Assert.Equal("animacion_inicio", Actual());
        Assert.Equal(299, video.frame);
    }

    [Fact]
    public void LosVideosDeInicioCambianEnSusCuadros()
    {
        var inicio = Escena.Montar<Animacion_inicio>();
        Engine.Frames();
        Assert.EndsWith("StreamingAssets/inicio.mp4", inicio.videoPlayer_uno.url);
        Assert.EndsWith("StreamingAssets/explicacion.mp4", inicio.videoPlayer_dos.url);
        Assert.True(inicio.panel_uno.activeSelf && !inicio.panel_dos.activeSelf);

        // The first video gives way to the second on the 2442nd frame, counting the frame in which
        // Start ran.
        Engine.Frames(2440);
        Assert.False(inicio.panel_dos.activeSelf);
        Engine.Frames();
        Assert.True(inicio.panel_dos.activeSelf && !inicio.panel_uno.activeSelf);
        Assert.True(inicio.videoPlayer_dos.isPlaying);

        // The second video leads to menu_juego after 3110 more frames.
        Engine.Frames(3109);
        Assert.Equal("prueba", Actual());
        Engine.Frames();
        Assert.Equal("menu_juego", Actual());
    }

    [Fact]
    public void LosVideosDeInicioSePausanYSeSaltan()
    {
        var inicio = Escena.Montar<Animacion_inicio>();
        Engine.Frames();
        inicio.VideoControlUno();
        Assert.True(inicio.videoPlayer_uno.isPaused);
        inicio.VideoControlUno();
        Assert.True(inicio.videoPlayer_uno.isPlaying);

        inicio.siguienteUno();
        Assert.False(inicio.videoPlayer_uno.isPlaying);
        Assert.True(inicio.panel_dos.activeSelf && inicio.videoPlayer_dos.isPlaying);
        inicio.VideoControlDos();
        Assert.True(inicio.videoPlayer_dos.isPaused);
        inicio.VideoControlDos();
        Assert.True(inicio.videoPlayer_dos.isPlaying);
        inicio.siguienteDos();
        Assert.Equal("menu_juego", Actual());
    }

    [Fact]
    public void ComoJugarPasaAlJuegoEnSuCuadroOAlSaltar()
    {
        var comoJugar = Escena.Montar<Animacion_como_jugar>();
        Engine.Frames();
        Assert.EndsWith("StreamingAssets/como_jugar.mp4", comoJugar.videoPlayer_uno.url);
        comoJugar.VideoControlUno();
        // The 1200 paused frames do not move the video on, since the stub's player counts only
        // while it plays.
        Engine.Frames(1200);
        Assert.Equal("prueba", Actual());
        comoJugar.VideoControlUno();
        Engine.Frames(1140);
        Assert.Equal("prueba", Actual());
        Engine.Frames();
        Assert.Equal("juego", Actual());

        comoJugar = Escena.Montar<Animacion_como_jugar>();
        Engine.Frames();
        comoJugar.siguienteUno();
        Assert.False(comoJugar.videoPlayer_uno.isPlaying);
        Assert.Equal("juego", Actual());
    }

    /// <summary>
    /// A loss shows its panel for 5 seconds and a win for 8 before the menu.
    /// </summary>
    [Theory]
    [InlineData(1, 5f)]
    [InlineData(2, 8f)]
    public void ElResultadoMuestraSuPanelYVuelveAlMenu(int ganaste_perdiste, float segundos)
    {
        Juego.ganaste_perdiste = ganaste_perdiste;
        var resultado = Escena.Montar<Animacion_g_p>();
        Engine.Frames();
        Assert.Equal(ganaste_perdiste == 2, resultado.panel_video_ganar.activeSelf);
        Assert.Equal(ganaste_perdiste == 1, resultado.panel_video_perder.activeSelf);
        // Start ran in the first frame, so the scene is still prueba at 0.1 second before the time
        // runs out and has changed by 0.1 second after it.
        Engine.Frames(1, segundos - 0.1f);
        Assert.Equal("prueba", Actual());
        Engine.Frames(1, 0.2f);
        Assert.Equal("menu_juego", Actual());
    }
}
