// Juega una partida por los scripts de src/, haciendo la parte del motor (ver README.md).
// Uso: dotnet run --project example -- [nombre del jugador] [nombre del héroe]
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

string Actual() => SceneManager.GetActiveScene().name;

SceneManager.LoadScene("menu_juego");
var menu = Escena.Montar<Menu_inicio>();
Engine.Frames();
menu.iField.text = menu.iField_nombre_heroe.text = "Ana";
menu.comenzar_dos();
if (menu.panel_advertencia.activeSelf)
    Console.WriteLine("Advertencia: los nombres deben tener de 4 a 10 caracteres y ser distintos.");
menu.ocultar_panel();
menu.iField.text = args.Length > 0 ? args[0] : "Mateo";
menu.iField_nombre_heroe.text = args.Length > 1 ? args[1] : "Capitana";
menu.comenzar_dos();
Console.WriteLine("El menú pide la escena " + Actual());

var comoJugar = Escena.Montar<Animacion_como_jugar>();
Engine.Frames();
comoJugar.siguienteUno();

for (var nivel = 1; nivel <= 4; nivel++)
{
    var escena = Actual();
    var (juego, residuos, canecas) = Escena.Nivel(nivel);
    Engine.Frames();
    Engine.Frames(1, 8f); // pasan los paneles de carga y del tutorial
    Escena.Soltar(residuos[0], canecas[0]);
    Mostrar(juego);
    Escena.Soltar(residuos[1], canecas[0]);
    Mostrar(juego);
    Console.WriteLine($"El nivel {nivel} ({escena}) termina y pide la escena {Actual()}");
}

var resultado = Escena.Montar<Animacion_g_p>();
Engine.Frames();
Console.WriteLine(resultado.panel_video_ganar.activeSelf ? "Resultado: ganaste" : "Resultado: perdiste");
while (Actual() == "animacion_ganar_perder") Engine.Frames();
Console.WriteLine("El resultado pide la escena " + Actual());

// Muestra el feedback, el puntaje y las vidas, y pulsa continuar.
void Mostrar(Juego juego)
{
    Console.WriteLine($"{juego.nameText.text} ({juego.tipoText.text}): {juego.feedbackText.text} | puntaje {Juego.score}, vidas {Juego.life}");
    juego.feedBackFin();
}
