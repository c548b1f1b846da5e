/*
 * Tests the menu scripts, each one built by Escena.Montar and run for one frame so its Start
 * happens, by checking the scene each button asks for, the quit and link requests the stub
 * records, and which player and hero names the game menu accepts.
 */
using UnityEngine;
using Xunit;

public class MenusTests : Prueba
{
    [Fact]
    public void ElMenuPrincipalAbreSusEscenasYSale()
    {
        var menu = Escena.Montar<Menu_principal>();
        Engine.Frames();
        menu.play();
        Assert.Equal("animacion_inicio", Actual());
        menu.btn_informacion();
        Assert.Equal("info", Actual());
        menu.atras_scene_info();
        Assert.Equal("principal", Actual());
        menu.exit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LasEmpresasAbrenSuDireccionYPasanAlInicio()
    {
        var empresas = Escena.Montar<MenuEmpresas>();
        empresas.url = "https://empresa.example";
        Engine.Frames();
        empresas.OpenURL1();
        Assert.Equal("https://empresa.example", Application.openedURL);
        empresas.pasar();
        Assert.Equal("animacion_inicio", Actual());
    }

    [Fact]
    public void ElMenuDeJuegoPideNombresValidosYGuardaElModo()
    {
        var menu = Escena.Montar<Menu_inicio>();
        Engine.Frames();
        Assert.True(menu.panel_tutorial.activeSelf);
        // The menu's tutorial panel leaves between 3.9 and 4.1 seconds after Start.
        Engine.Frames(1, 3.9f);
        Assert.True(menu.panel_tutorial.activeSelf);
        Engine.Frames(1, 0.2f);
        Assert.False(menu.panel_tutorial.activeSelf);

        // Both fields start empty, so starting shows the warning.
        menu.comenzar_uno();
        Assert.True(menu.panel_advertencia.activeSelf);
        menu.ocultar_panel();
        Assert.False(menu.panel_advertencia.activeSelf);

        (Juego.life, Juego.score) = (1, 35);
        (menu.iField.text, menu.iField_nombre_heroe.text) = ("Mateo", "Capitana");
        // Mode 3 is stored in Menu_inicio.cursor, and the 1 life and 35 points set before it come
        // back as 5 and 0, so starting resets the game.
        menu.comenzar_tres();
        Assert.Equal((3, 5, 0, "como_jugar"), (Menu_inicio.cursor, Juego.life, Juego.score, Actual()));
        Assert.Equal(("Mateo", "Capitana"), (Menu_inicio.usuario, Menu_inicio.heroe));
        menu.atras();
        Assert.Equal("principal", Actual());
    }

    /// <summary>
    /// Three letters is too short, eleven too long, and equal names are refused; four and ten
    /// letters are accepted.
    /// </summary>
    [Theory]
    [InlineData("Ana", "Capitana", false)]
    [InlineData("Mateo", "Capitana123", false)]
    [InlineData("Mateo", "Mateo", false)]
    [InlineData("Mati", "Capitana12", true)]
    public void LosNombresTienenDe4A10CaracteresYSonDistintos(string usuario, string heroe, bool valido)
    {
        var menu = Escena.Montar<Menu_inicio>();
        Engine.Frames();
        (menu.iField.text, menu.iField_nombre_heroe.text) = (usuario, heroe);
        menu.comenzar_dos();
        Assert.Equal(!valido, menu.panel_advertencia.activeSelf);
        // A refused start loads nothing, so the scene stays prueba.
        Assert.Equal(valido ? "como_jugar" : "prueba", Actual());
    }
}
