using UnityEngine;

public class TireRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Turns five degrees about local X every frame, so spin speed follows frame rate.
        transform.Rotate(5, 0, 0);

	}
}
