/*
 * A trash bin that shows its info panel when tapped and judges each waste item that enters its
 * trigger. On contact it records the item's name and type in Juego, then destroys the item. If the
 * item's trashCan matches this bin's name, it adds 5 points and flags a new life; otherwise it
 * takes a life and stores the item's feedback text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tarros : MonoBehaviour
{
    public Sprite img;
    public string name;

    public string titulo_texto;
    [TextArea]
    public string contenido_texto;

    public GameObject panel_informacion_caneca;

    public Text titulo;
    public Text contenido;

    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        gameObject.name = name;
        GetComponent<SpriteRenderer>().sprite = img;

        panel_informacion_caneca.gameObject.SetActive(false);
    }

    void OnMouseDown()
    {
        if (!Juego.PAUSA_TOTAL)
        { 
        Debug.Log("me estas tocando uwu");
        titulo.text = titulo_texto;
        contenido.text = contenido_texto;
        panel_informacion_caneca.gameObject.SetActive(true);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
       Juego.play = true;

        Juego.name = collision.gameObject.GetComponent<MoverObjeto>().name;
        Juego.tipo = collision.gameObject.GetComponent<MoverObjeto>().tipe;

        //se valida si la caneca y el residuo son iguales.
        if(gameObject.GetComponent<Tarros>().name == collision.gameObject.GetComponent<MoverObjeto>().trashCan){
            Destroy(collision.gameObject);
            Juego.score += 5;
            Juego.nuevaVida = true;
            Juego.feedback=null;
        }else{
            // Destroy takes effect at the end of the frame, so the item's feedback can still be
            // read on the next lines.
            Destroy(collision.gameObject);
            Juego.life--;
            Juego.feedback = collision.gameObject.GetComponent<MoverObjeto>().feedback;
        }
    }
}
