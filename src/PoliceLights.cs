using UnityEngine;

/// <summary>
/// The main menu siren's lights: red and blue take turns while this component is enabled.
/// </summary>
public class PoliceLights : MonoBehaviour {

	public GameObject redLight;
	public GameObject blueLight;
	public float flashTime = 0.25f;
	private float timer;

	void Update () {

		timer += Time.deltaTime;
		if (timer >= flashTime)
		{
			timer = 0;
			redLight.SetActive(!redLight.activeSelf);
			blueLight.SetActive(!redLight.activeSelf);
		}
	}
}
