/*
 * Opens the FreeApp URL of the AdManager object, which it finds by name at Start.
 */
using UnityEngine;


public class ShareLinks : MonoBehaviour {

    public GameObject URL;
    // Use this for initialization
    void Start () {

        URL = GameObject.Find("AdManager");

    }

    public void GoLink()
    {

        Application.OpenURL(URL.GetComponent<AdManager>().FreeApp);

    }
}
