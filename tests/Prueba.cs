using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Los scripts comparten estado estático y el motor corre una escena a la vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba empieza en su propia escena, con el estado estático como al abrir el juego.
public abstract class Prueba
{
    protected Prueba()
    {
        SceneManager.LoadScene("prueba");
        (Juego.life, Juego.score, Juego.ganaste_perdiste, Juego.feedback) = (5, 0, 2, null);
        Juego.play = Juego.nuevaVida = Juego.PAUSA_TOTAL = false;
        Juego.sonando = true;
        (Menu_inicio.cursor, Menu_inicio.usuario, Menu_inicio.heroe) = (2, "Mateo", "Capitana");
    }

    protected static string Actual() => SceneManager.GetActiveScene().name;
}
