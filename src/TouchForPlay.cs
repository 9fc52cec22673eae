using UnityEngine;

public class TouchForPlay : MonoBehaviour
{
    public Animator Sec;
    bool animation;
    public GameObject Popup;
    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 || Input.anyKeyDown)
        {
            // The flag makes "Fondo" play only once, on the first touch or key press.
            if (!animation)
            {
                animation = true;
                Sec.Play("Fondo");
            }
        }


    }
}
