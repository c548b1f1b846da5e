/*
 * Button handlers for a menu: one opens the URL set in the inspector with the system handler, and
 * the other loads "animacion_inicio".
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuEmpresas : MonoBehaviour
{
    public string url;
    void Start()
    {
        
    }
    void Update()
    {
        
    }

    public void OpenURL1()
    {
        Application.OpenURL(url);
        Debug.Log("is this working?");
    }

    public void pasar()
    {
        SceneManager.LoadScene("animacion_inicio");
    }
}
