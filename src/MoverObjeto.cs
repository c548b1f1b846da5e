/*
 * Makes a waste item sprite draggable by mouse or touch while the game is not fully paused, keeps
 * it inside the camera's visible area, and briefly shows its name when tapped. Start applies the
 * inspector name and sprite, then measures the screen limits and the sprite half-size that
 * LateUpdate clamps against. OnMouseDown shows the label, which OcultarNombre hides after three
 * seconds. The fields tipe, trashCan and feedback are read by the bin the item is dropped on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MoverObjeto : MonoBehaviour
{
    private Vector2 screenLimits;
    private float objectWidth;
    private float objectHeight;

    public Sprite img;
    public string name;
    public string tipe;
    public string trashCan;

    [TextArea]
    public string feedback;

    int x;
    int y;

    [TextArea]
    public string nombre_residuo;
    public TextMeshPro texto_nombre;
    public GameObject panel_texto;
    
    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        gameObject.name = name;
        GetComponent<SpriteRenderer>().sprite = img;

        //Para que no se salga del juego
        screenLimits = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,
                                                      Screen.height,
                                                      Camera.main.transform.position.z));

        objectWidth = this.transform.GetComponent<SpriteRenderer>().bounds.extents.x;
        objectHeight = this.transform.GetComponent<SpriteRenderer>().bounds.extents.y;

        texto_nombre.gameObject.SetActive(false);
        panel_texto.gameObject.SetActive(false);
    }
    void LateUpdate()
    {
        Vector3 screenPosition = transform.position;

        // bounds.extents are half-sizes, so the sprite's edge stays on screen; with screenLimits.y
        // 5 and objectHeight 0.5, y stays between -4.5 and 3.5, leaving a top margin of three
        // half-heights.
        screenPosition.x = Mathf.Clamp(screenPosition.x,
            (screenLimits.x * -1) + objectWidth, screenLimits.x - objectWidth
        );
        screenPosition.y = Mathf.Clamp(screenPosition.y,
            (screenLimits.y * -1) + objectHeight, screenLimits.y - objectHeight * 3
        );

        transform.position = screenPosition;
    }
    void  OnMouseDrag ()
    {
        // While Juego.PAUSA_TOTAL is set, dragging does nothing and the item keeps its place.
        if (!Juego.PAUSA_TOTAL)
        { 
        Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Vector2 objectPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position = objectPosition;
        }
    }

    void OnMouseDown()
    {
        if (!Juego.PAUSA_TOTAL)
        { 
        Debug.Log("estas tocando un residuo uwu");
        texto_nombre.gameObject.SetActive(true);
        panel_texto.gameObject.SetActive(true);
        texto_nombre.text = nombre_residuo;
        StartCoroutine(OcultarNombre(3));
        }
    }

    IEnumerator OcultarNombre(float time)
    {
        yield return new WaitForSeconds(time);
        texto_nombre.gameObject.SetActive(false);
        panel_texto.gameObject.SetActive(false);
    }
}
