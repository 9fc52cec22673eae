/*
 * Finds the object named AdManager at start, waits one second, then asks its AdManager component
 * for a banner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadAdOnStart : MonoBehaviour
{
    public GameObject Popup;

    IEnumerator Start()
    {
        Popup = GameObject.Find("AdManager");
        yield return new WaitForSeconds(1f);
        Popup.GetComponent<AdManager>().ShowBanner();
    }
}
