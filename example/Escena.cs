// La parte del motor, que aquí no está: construye los objetos de cada escena y llena los campos
// del Inspector, como lo harían las escenas de Unity, y entrega los arrastres y las caídas.
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
    // Los residuos del ejemplo; cada uno va en la caneca del mismo índice.
    static readonly (string nombre, string tipo, string caneca, string feedback)[] residuos =
    {
        ("Botella", "Plástico", "blanca", "la botella es plástico aprovechable, va en la caneca blanca"),
        ("Cáscara de banano", "Orgánico", "verde", "la cáscara es orgánica, va en la caneca verde"),
    };

    // Crea el objeto del script y da a cada campo vacío del Inspector su propio objeto: un panel
    // con su Image, un componente en un objeto de su nombre, o un recurso en blanco.
    public static T Montar<T>() where T : MonoBehaviour
    {
        var script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var campo in typeof(T).GetFields())
        {
            var tipo = campo.FieldType;
            if (campo.IsStatic || campo.GetValue(script) != null) continue;
            if (tipo == typeof(GameObject))
                campo.SetValue(script, new GameObject(campo.Name).AddComponent<Image>().gameObject);
            else if (tipo.IsSubclassOf(typeof(Component)))
                campo.SetValue(script, new GameObject(campo.Name).AddComponent(tipo));
            else if (tipo.IsSubclassOf(typeof(Object)))
            {
                var recurso = (Object)System.Activator.CreateInstance(tipo);
                recurso.name = campo.Name;
                campo.SetValue(script, recurso);
            }
        }
        return script;
    }

    // Un nivel: la cámara, el Juego, dos residuos bajo residuos y sus dos canecas.
    public static (Juego juego, MoverObjeto[] residuos, Tarros[] canecas) Nivel(int nivel)
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var juego = Montar<Juego>();
        juego.nivel = nivel;
        var objetos = new MoverObjeto[residuos.Length];
        var canecas = new Tarros[residuos.Length];
        for (var i = 0; i < residuos.Length; i++)
        {
            objetos[i] = Montar<MoverObjeto>();
            (objetos[i].name, objetos[i].tipe, objetos[i].trashCan, objetos[i].feedback) = residuos[i];
            objetos[i].nombre_residuo = residuos[i].nombre;
            objetos[i].gameObject.AddComponent<SpriteRenderer>();
            objetos[i].gameObject.AddComponent<Collider2D>();
            objetos[i].transform.SetParent(juego.residuos.transform);

            canecas[i] = Montar<Tarros>();
            canecas[i].name = residuos[i].caneca;
            canecas[i].titulo_texto = "Caneca " + residuos[i].caneca;
            canecas[i].contenido_texto = "Aquí va lo " + residuos[i].tipo.ToLower();
            canecas[i].panel_informacion_caneca = juego.panel_informacion_caneca;
            canecas[i].gameObject.AddComponent<SpriteRenderer>();
        }
        return (juego, objetos, canecas);
    }

    // Arrastra el residuo hasta el ratón y lo suelta en la caneca, como el choque de la física.
    public static void Soltar(MoverObjeto residuo, Tarros caneca)
    {
        Input.mousePosition = new Vector3(1500, 300, 0);
        residuo.gameObject.SendMessage("OnMouseDrag");
        caneca.gameObject.SendMessage("OnTriggerEnter2D", residuo.GetComponent<Collider2D>());
        Engine.Frames();
    }
}
