using UnityEngine;
using UnityEngine.UI;

/* 
 * this code is to give camera identification that what it is looking on like player, enemy or civilian. for this just put this code on main Camera.
 */

public class RaycastCamera : MonoBehaviour
{

	// here you can add crosshair for user from Editor side
	public Image CrossHair;

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// The ray goes through the centre of the view, where the crosshair sits.
		ray = transform.GetComponentInChildren<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));

		// On a miss the crosshair keeps its last colour.
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.tag == "police")
			{
				Debug.Log("Police Man is Detected");
				CrossHair.color = Color.red;
			}
			else if (hit.collider.tag == "civilian")
			{
				CrossHair.color = Color.blue;
			}
			else
			{
				CrossHair.color = Color.white;
			}
		}
	}
}
