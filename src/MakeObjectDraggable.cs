using UnityEngine;

public class MakeObjectDraggable : MonoBehaviour
{
    /* Use this script to easily make an object draggable.
     * With this script, objects can be 'picked up', 
     * freely moved around the screen, and dropped where you want.
     * 
     * How to use:
     * place this script on the object you want to drag around
     * add a collider to it
     * enjoy!
     * 
     * You can adjust the offset of the object when you click it - say you want to click on a specific spot on it.
     * Also you can define the allowed area in which the object can be dragged.
     */

    public float clickOffset;
    public float minX = -1f, maxX = 1f, minY = -1f, maxY = 1f; // these values determine the area in which the object can be dragged
    public MonoBehaviour scriptToCallWhenMouseUp;
    public string methodToInvokeWhenMouseUp;

    private Vector3 moveOnClick = Vector3.zero;
    private Vector3 initialPos;
    internal bool isTouched;
    private Vector2 previousPos;
    private Vector2 offset;
    private Vector3 tempPosition;
    private Transform myTransform;
    private Vector3 newPos;

    void Start()
    {
        myTransform = transform;
        moveOnClick = new Vector3(0.0f, 0.0f, clickOffset);
        initialPos = transform.position;
        previousPos = initialPos;
    }

    /// <summary>
    /// The piece is lifted 0.1 towards the camera, so it draws over its neighbours while it is
    /// dragged.
    /// </summary>
    void OnMouseDown()
    {
        if (GameManager.StopApp) return;
        AudioManager.Play(GetComponent<AudioSource>().clip);

        isTouched = true;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        offset = transform.position - mousePos + moveOnClick;
        myTransform.localPosition -= new Vector3(0, 0, 0.1f);
    }

    void OnMouseDrag()
    {
        if (GameManager.StopApp)
            return;

        if (!isTouched) return;
        tempPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) + (Vector3)offset;
        newPos = new Vector3(tempPosition.x, tempPosition.y, myTransform.position.z);
        // The piece eases toward the finger at a rate of 20 per second, then is clamped into the
        // drag area at z -1.
        myTransform.position = Vector3.Lerp(myTransform.position, newPos, 20 * Time.deltaTime);
        myTransform.position = new Vector3(Mathf.Clamp(myTransform.position.x, minX, maxX), Mathf.Clamp(myTransform.position.y, minY, maxY), -1);
    }

    public void OnMouseUp()
    {
        if (GameManager.StopApp) return;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        if (isTouched)
        {
            if (scriptToCallWhenMouseUp != null)
            {
                scriptToCallWhenMouseUp.Invoke(methodToInvokeWhenMouseUp, 0);
            }
            // isTouched stays true for a short moment after release, so handlers that run at the
            // same time still see the drag.
            Invoke("OnMouseIsUp", .1f);

        }
    }

    void OnMouseIsUp()
    {
        if (GameManager.StopApp) return;
        isTouched = false;
    }
}
