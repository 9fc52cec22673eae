using UnityEngine;

/// <summary>
/// Switches the assigned object on when this component starts, whatever its state in the scene.
/// </summary>
public class GameObjectOn : MonoBehaviour  {

    public GameObject a;
	// Use this for initialization
	void Start () {
        a.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
