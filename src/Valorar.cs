/*
 * Shows a rating popup when "Entrado" reaches 2, until either answer sets "valorar" to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class Valorar : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject fondo;
    public string[] idiomas;
    public GameObject Pop;
    void Start()
    {
        Pop = GameObject.Find("AdManager");
        // Both keys read as 0 when absent, so nothing shows until "Entrado" is stored as 2 or
        // more.
        if (PlayerPrefs.GetInt("Entrado") >= 2 && PlayerPrefs.GetInt("valorar") == 0)
        {
            show();
            fondo.transform.Find("Texto").gameObject.GetComponent<Text>().text = idiomas[0];
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void show()
    {
        if (PlayerPrefs.GetInt("valorar") == 0)
        {
            fondo.SetActive(true);
        }

    }

    public void NoValorar()
    {
        fondo.SetActive(false);
        PlayerPrefs.SetInt("valorar", 1);
    }

    public void Recordar()
    {
        // Only hides, leaving "valorar" at 0 so the popup returns on the next Start.
        fondo.SetActive(false);
    }

    public void SiValorar()
    {
        PlayerPrefs.SetInt("valorar", 1);
        // Reads Rate from the AdManager found in Start; fondo stays open.
        Application.OpenURL(Pop.GetComponent<AdManager>().Rate);
    }
}
