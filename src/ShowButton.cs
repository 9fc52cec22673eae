using UnityEngine;

public class ShowButton : MonoBehaviour
{
    public GameObject ThisButton;
    // Start is called before the first frame update
    void Start()
    {
        if(GameManager.GameStatusPlay == 1)
        {
            ThisButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // From the first Update on, showback alone decides visibility, even after Start hid the
        // button.
        if (ThisButton.activeSelf != GameManager.showback)
        {
            ThisButton.SetActive(GameManager.showback);
        }
    }
}
