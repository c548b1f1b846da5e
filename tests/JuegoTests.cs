/*
 * Tests the level script Juego on a level built by Escena.Nivel(1): a camera at the origin, the
 * bottle that belongs in the white can and the banana peel that belongs in the green one, with one
 * frame already run so every Start has happened. The tests act as the engine would, by setting
 * Input.mousePosition, sending OnMouseDrag and OnMouseDown, and dropping residues with
 * Escena.Soltar, then move game time on with Engine.Frames so coroutine waits run out. Results are
 * read from the scene objects, from Juego's static fields (which Prueba resets before each test)
 * and from the scene name the game asks for.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JuegoTests : Prueba
{
    readonly Juego juego;
    readonly MoverObjeto[] residuos;
    readonly Tarros[] canecas;

    public JuegoTests()
    {
        (juego, residuos, canecas) = Escena.Nivel(1);
        Engine.Frames();
    }

    /// <summary>
    /// Acts like the engine during a drag: the pointer is set in screen pixels and OnMouseDrag is
    /// called on every script of the residue's object.
    /// </summary>
    static void Arrastrar(MoverObjeto residuo, float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        residuo.gameObject.SendMessage("OnMouseDrag");
    }

    /// <summary>
    /// Compares to three decimals, since the expected values are rounded from ratios such as
    /// 1920/1080.
    /// </summary>
    static void EnPosicion(MoverObjeto residuo, float x, float y)
    {
        Assert.Equal(x, residuo.transform.position.x, 3);
        Assert.Equal(y, residuo.transform.position.y, 3);
    }

    [Fact]
    public void ElResiduoSeArrastraSinSalirDeLaPantallaYMuestraSuNombre()
    {
        var botella = residuos[0];
        Assert.Equal("Botella", botella.gameObject.name);
        Assert.Same(botella.img, botella.GetComponent<SpriteRenderer>().sprite);

        // Right after the drag the bottle sits on the mouse's world point: the corner (1920, 1080)
        // maps to (5·1920/1080, 5) = (8.889, 5). The next frame pulls it back: x to 8.889 − 0.5
        // (half the 1-unit sprite) = 8.389, and y to 3.5, a full 1.5 below the top edge.
        Arrastrar(botella, 1920, 1080);
        EnPosicion(botella, 8.889f, 5f);
        Engine.Frames();
        EnPosicion(botella, 8.389f, 3.5f);
        // At the other corner the bottom margin is only half the sprite: y = −5 + 0.5 = −4.5.
        Arrastrar(botella, 0, 0);
        Engine.Frames();
        EnPosicion(botella, -8.389f, -4.5f);

        botella.gameObject.SendMessage("OnMouseDown");
        Assert.True(botella.texto_nombre.gameObject.activeSelf && botella.panel_texto.activeSelf);
        Assert.Equal("Botella", botella.texto_nombre.text);
        // The name is still shown 2.9 seconds after the click and gone by 3.1, so its wait ends
        // between the two.
        Engine.Frames(1, 2.9f);
        Assert.True(botella.texto_nombre.gameObject.activeSelf);
        Engine.Frames(1, 0.2f);
        Assert.False(botella.texto_nombre.gameObject.activeSelf || botella.panel_texto.activeSelf);
    }

    [Fact]
    public void LaCanecaInformaYRecibeResiduos()
    {
        var blanca = canecas[0];
        Assert.Equal("blanca", blanca.gameObject.name);
        Assert.Same(blanca.img, blanca.GetComponent<SpriteRenderer>().sprite);
        blanca.gameObject.SendMessage("OnMouseDown");
        Assert.True(juego.panel_informacion_caneca.activeSelf);
        Assert.Equal(("Caneca blanca", blanca.contenido_texto), (blanca.titulo.text, blanca.contenido.text));
        juego.ocultar_informacion_caneca();
        Assert.False(juego.panel_informacion_caneca.activeSelf);

        Escena.Soltar(residuos[0], blanca);
        // The right drop adds 5 points and keeps 5 lives, and the bottle leaves residuos at the
        // end of the frame Soltar runs, so one child is left.
        Assert.Equal((1, 5, 5, true, null), (juego.residuos.transform.childCount, Juego.score, Juego.life, Juego.nuevaVida, Juego.feedback));
        Assert.Equal(("Botella", "Plástico"), (Juego.name, Juego.tipo));
        // A wrong drop also takes the residue out of residuos, leaving 0 children, but costs a
        // life and keeps the residue's own feedback text.
        Escena.Soltar(residuos[1], blanca);
        Assert.Equal((0, 5, 4, residuos[1].feedback), (juego.residuos.transform.childCount, Juego.score, Juego.life, Juego.feedback));
    }

    [Fact]
    public void ElNivelMuestraElFeedbackYPasaAlSiguiente()
    {
        // Prueba leaves Menu_inicio.cursor at 2, and the level then uses cursor_dos.
        Assert.Same(juego.cursor_dos, Cursor.current);
        Assert.Equal(("5", "0"), (juego.lifeText.text, juego.scoreText.text));
        Assert.True(juego.audioSource.isPlaying && !juego.audioSource.mute);
        // The loading panel leaves between 5.9 and 6.1 seconds after Start, and the tutorial that
        // follows it is gone 2 seconds later.
        Engine.Frames(1, 5.9f);
        Assert.True(juego.panelCarga.activeSelf);
        Engine.Frames(1, 0.2f);
        Assert.False(juego.panelCarga.activeSelf);
        Assert.True(juego.panel_tutorial.activeSelf);
        Engine.Frames(1, 2f);
        Assert.False(juego.panel_tutorial.activeSelf);

        Escena.Soltar(residuos[0], canecas[0]);
        Assert.True(juego.panelFeedback.activeSelf);
        Assert.Equal("Mateo, muy bien, estamos salvando el planeta", juego.feedbackText.text);
        Assert.Equal(("Botella", "Plástico", "5"), (juego.nameText.text, juego.tipoText.text, juego.scoreText.text));
        Assert.True(juego.nameHeroeText.gameObject.activeSelf);
        Assert.Equal("Capitana", juego.nameHeroeText.text);
        Assert.Same(juego.h2, juego.imgFeedback.sprite);
        Assert.Equal(new Color(0.3f, 0.8f, 0.3f, 0.6f), juego.panelFeedback.GetComponent<Image>().color);
        juego.feedBackFin();
        Assert.False(juego.panelFeedback.activeSelf);
        // One residue is still left, so closing the feedback does not change the scene; after the
        // second one, level 1 asks for nivel_dos.
        Assert.Equal("prueba", Actual());

        Escena.Soltar(residuos[1], canecas[0]);
        Assert.Equal("Mateo, cuidado: " + residuos[1].feedback, juego.feedbackText.text);
        Assert.Equal(("Cáscara de banano", "Orgánico", "4"), (juego.nameText.text, juego.tipoText.text, juego.lifeText.text));
        Assert.False(juego.nameHeroeText.gameObject.activeSelf);
        // The sprite for a wrong drop is one of three, so only membership is checked.
        Assert.Contains(juego.imgFeedback.sprite, new[] { juego.v1, juego.v2, juego.v3 });
        Assert.Equal(new Color(0.7f, 0.19f, 0.19f, 0.6f), juego.panelFeedback.GetComponent<Image>().color);
        juego.feedBackFin();
        Assert.Equal("nivel_dos", Actual());
    }

    [Theory]
    [InlineData(2, "nivel_tres")]
    [InlineData(3, "nivel_cuatro")]
    [InlineData(4, "animacion_ganar_perder")]
    public void SinResiduosPasaAlNivelSiguienteYTrasElCuartoGana(int nivel, string escena)
    {
        juego.nivel = nivel;
        // Prueba sets ganaste_perdiste to 2, so it is cleared here to show that finishing level 4
        // writes the 2 itself.
        Juego.ganaste_perdiste = 0;
        Escena.Soltar(residuos[0], canecas[0]);
        juego.feedBackFin();
        Escena.Soltar(residuos[1], canecas[1]);
        juego.feedBackFin();
        Assert.Equal((escena, nivel == 4 ? 2 : 0), (Actual(), Juego.ganaste_perdiste));
    }

    [Fact]
    public void SinVidasPierdeAunqueQuedenResiduos()
    {
        Juego.life = 1;
        Escena.Soltar(residuos[0], canecas[1]);
        juego.feedBackFin();
        // With one life, a single wrong drop ends the game as lost even though a residue remains.
        Assert.Equal(("animacion_ganar_perder", 1), (Actual(), Juego.ganaste_perdiste));
    }

    [Fact]
    public void UnaVidaExtraAlLlegarAMultiploDe20YLaImagenSigueLasVidas()
    {
        (Juego.life, Juego.score) = (1, 15);
        // With 1 life the lives image shows vida1 after one frame.
        Engine.Frames();
        Assert.Same(juego.vida1, juego.imgVidas.sprite);
        // Going from 15 to 20 points gives an extra life; going on to 25 does not.
        Escena.Soltar(residuos[0], canecas[0]);
        Assert.Equal((20, 2), (Juego.score, Juego.life));
        Assert.Same(juego.vida2, juego.imgVidas.sprite);
        Escena.Soltar(residuos[1], canecas[1]);
        Assert.Equal((25, 2), (Juego.score, Juego.life));
        Juego.life = 3;
        Engine.Frames();
        Assert.Same(juego.vida3, juego.imgVidas.sprite);
    }

    [Fact]
    public void LaPausaDetieneArrastresYClicsYSalirLaQuita()
    {
        juego.pause();
        Assert.True(juego.panelPause.activeSelf);
        // While paused, the drag and both clicks are ignored, so the residue stays at the origin
        // where it was created.
        Arrastrar(residuos[0], 1440, 540);
        residuos[0].gameObject.SendMessage("OnMouseDown");
        canecas[0].gameObject.SendMessage("OnMouseDown");
        Assert.Equal(new Vector3(0, 0, 0), residuos[0].transform.position);
        Assert.False(residuos[0].texto_nombre.gameObject.activeSelf || juego.panel_informacion_caneca.activeSelf);

        juego.resume();
        Assert.False(juego.panelPause.activeSelf);
        Arrastrar(residuos[0], 1440, 540);
        // After resuming, the drag works again: x = (1440/1920·2 − 1)·5·1920/1080 = 0.5·5·1.778 =
        // 4.444.
        Assert.Equal(4.444f, residuos[0].transform.position.x, 3);

        juego.pause();
        juego.salir();
        Assert.False(Juego.PAUSA_TOTAL);
        Assert.Equal("menu_juego", Actual());
    }

    [Fact]
    public void ElSilencioSigueEnElNivelSiguiente()
    {
        juego.silencio();
        Assert.True(juego.audioSource.mute);
        SceneManager.LoadScene("nivel_dos");
        // Escena.Nivel builds a fresh Juego with a fresh AudioSource, so the mute carried into
        // level 2 can only come through static state.
        var siguiente = Escena.Nivel(2).juego;
        Engine.Frames();
        Assert.True(siguiente.audioSource.isPlaying && siguiente.audioSource.mute);
        siguiente.silencio();
        Assert.False(siguiente.audioSource.mute);
    }

    [Fact]
    public void ElVideoDeInformacionCallaElJuegoYSeCierra()
    {
        var video = juego.videoPlayer_uno;
        juego.video_residuos();
        Assert.EndsWith("StreamingAssets/explicacion.mp4", video.url);
        Assert.True(juego.panelVideo.activeSelf && video.isPlaying);
        Assert.Equal(0f, juego.audioSource.volume);
        juego.VideoControl();
        Assert.True(video.isPaused);
        juego.VideoControl();
        Assert.True(video.isPlaying);
        juego.videoControlesDos();
        Assert.False(juego.panelVideo.activeSelf || video.isPlaying);
        Assert.Equal(1f, juego.audioSource.volume);

        juego.video_residuos();
        // The stub's player has no clip here and so never stops; the panel lasts 3110 frames and
        // closes on the next one, which is the count at which the game ends this video and
        // restores the volume.
        Engine.Frames(3110);
        Assert.True(juego.panelVideo.activeSelf);
        Engine.Frames();
        Assert.False(juego.panelVideo.activeSelf);
        Assert.Equal(1f, juego.audioSource.volume);
    }
}
