// Stand-in for the iTween animation plug-in: MoveTo puts the object at its goal, and a punch
// leaves the scale as it was, as the real punch ends.
using UnityEngine;

public class iTween
{
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        target.transform.position = position;
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
    }
}
