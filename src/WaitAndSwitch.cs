/*
 * Loads the scene named nextScene once waitTime seconds of scaled frame time have passed; the next
 * flag keeps the load from repeating.
 */
using UnityEngine;

public class WaitAndSwitch : MonoBehaviour
{
    public float waitTime;
    public string nextScene;

    private float Tiempo;
    private bool next;

    void Start()
    {
        next = false;
        Tiempo = 0;
    }

    void Update()
    {
        if (next)
        {
            return;
        }
        if (Tiempo >= waitTime)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(nextScene);
            next = true;
        }
        Tiempo += Time.deltaTime;
    }
}
