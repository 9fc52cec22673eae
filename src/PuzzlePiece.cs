/*
 * Handles one piece's input and placement. Pressing selects it at full size; releasing pulls it to
 * the board edge if outside, turns it a quarter on a tap, then tests placement. A quarter turn
 * animates in Update over 0.4 seconds and counts rotateDegree up modulo 4. A piece places only
 * unturned and within 0.1 units of finalPosition; placing snaps it, disables its collider, hides
 * its shadow and tells GameManager. Every handler returns at once while GameManager.StopApp is
 * set.
 */
using UnityEngine;

public class PuzzlePiece : MonoBehaviour
{
    public AudioSource placedSound;

    internal Vector2 finalPosition;
    /// <summary>
    /// timePicked grows while the pointer stays over the piece after a press; a release at or under
    /// 0.2 seconds counts as a tap.
    /// </summary>
    float timePicked, pickTime = 0.2f; // Max time to recognize a tap and not a drag
    bool picking;
    float rotationTime, rotationDuration = 0.4f;
    bool rotating;
    float targetRot, originalRot;
    GameObject Instan;
    [HideInInspector]
    public int rotateDegree;

    internal bool isPlaced, isEdgePiece;
    public GameObject StarsAnimation;
    [HideInInspector]
    public Transform center, leftTop, rightBottom;
    [HideInInspector]
    public float width, height;

    void Start()
    {
        Instan = StarsAnimation;
    }

    void Update()
    {
        if (GameManager.StopApp) return;
        if (rotating)
        {
            rotationTime += Time.deltaTime;
            // t clamps at 1 so the last frame lands exactly on the target angle and ends the turn.
            float t = rotationTime / rotationDuration;
            if (t > 1)
            {
                t = 1;
            }
            float rot = Mathf.Lerp(originalRot, targetRot, t);
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rot);
            if (t == 1)
            {
                rotating = false;
                // Counted only when the animation ends, so a placement test cannot pass halfway
                // through a turn.
                rotateDegree = (rotateDegree + 1) % 4;
                CheckForPlacement();
            }
        }
    }

    public void rotate()
    {
        if (GameManager.StopApp) return;
        if (CreatePuzzle.rotatePieces)
        {
            if (!rotating && !isPlaced)
            {
                rotating = true;
                // Both angles are read before the turn starts; example: from 270 the piece
                // animates to 360.
                targetRot = transform.localEulerAngles.z + 90;
                originalRot = transform.localEulerAngles.z;
                rotationTime = 0;
            }
        }
    }

    public void rotateImmediate()
    {
        if (GameManager.StopApp) return;
        transform.Rotate(0, 0, 90);
        rotateDegree = (rotateDegree + 1) % 4;
    }

    /// <summary>
    /// Per axis, 1 means beyond the right or top edge, -1 beyond the left or bottom edge, 0 within
    /// the board.
    /// </summary>
    int[] getSides()
    {
        int[] res = new int[2]; // 2 sides - vertical and horizontal
        // otherwise tell by which size the piece context
        if (transform.position.x > rightBottom.position.x)
        {
            res[0] = 1;
        }
        else if (transform.position.x < leftTop.position.x)
        {
            res[0] = -1;
        }
        else {
            res[0] = 0;
        }

        if (transform.position.y > leftTop.position.y)
        {
            res[1] = 1;
        }
        else if (transform.position.y < rightBottom.position.y)
        {
            res[1] = -1;
        }
        else {
            res[1] = 0;
        }

        return res;
    }

    internal void OnMouseUp()
    {
        if (GameManager.StopApp) return;
        int[] sides = getSides();
        // move the piece to the edge of the board in an axis if it is out from that side
        if (sides[0] != 0)
        {
            // Outside the board the piece shrinks to half size and that coordinate is clamped to
            // the edge; example: released at x 2.3 with the right edge at 2.0, it ends at x 2.0.
            // Inside, it keeps full size.
            transform.localScale = new Vector3(width * 0.5f, height * 0.5f, 0.5f);
            float newX = sides[0] == 1 ? rightBottom.position.x : leftTop.position.x;
            transform.position = new Vector3(newX, transform.position.y, transform.position.z);
        }
        if (sides[1] != 0)
        {
            transform.localScale = new Vector3(width * 0.5f, height * 0.5f, 0.5f);
            float newY = sides[1] == -1 ? rightBottom.position.y : leftTop.position.y;
            transform.position = new Vector3(transform.position.x, newY, transform.position.z);
        }


        // rotate it if it was a tap
        if (picking && timePicked <= pickTime)
        {
            rotate();
        }

        // Reset it
        timePicked = 0;
        picking = false;
        CheckForPlacement();
    }

    void CheckForPlacement()
    {
        if (GameManager.StopApp) return;
        // Vector2.Distance compares x and y only, so depth is ignored.
        float dist = Vector2.Distance(transform.position, finalPosition);
        if (dist < 0.1f && !rotating && rotateDegree == 0)
        {
            Place();
            Instantiate(Instan, new Vector3(transform.position.x,transform.position.y,-0.1F), Quaternion.identity);
            AudioManager.Play(placedSound.clip);
        }
    }

    public void Place()
    {
        if (GameManager.StopApp) return;
        // z 0.5 keeps placed pieces apart in depth from loose ones, which sit near -1.
        transform.position = new Vector3(finalPosition.x, finalPosition.y, 0.5f);
        GetComponent<BoxCollider>().enabled = false;
        isPlaced = true;
        // Flagged placed first, so this piece counts when GameManager checks for completion.
        GameManager.instance.CheckForComplete();
        iTween.PunchScale(gameObject, new Vector3(0.1f,0.1f,0.1f), 0.5f);
        transform.Find("Shadow").gameObject.SetActive(false);
    }

    internal void OnMouseDown()
    {
        if (GameManager.StopApp) return;
        GameManager.instance.selectedPiece = this;
        picking = true;
        // A held piece shows at full cell size.
        transform.localScale = new Vector3(width, height, 1);
    }

    internal void OnMouseOver()
    {
        if (GameManager.StopApp) return;
        if (picking)
        {
            timePicked += Time.deltaTime;
        }
    }
}
