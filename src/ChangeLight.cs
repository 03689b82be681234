using UnityEngine;

/// <summary>
/// On the scene's Light. Each flag is cleared once its change is made.
/// </summary>
public class ChangeLight : MonoBehaviour {
	public bool wish_dark;
	public bool wish_bright;
	public float wish_DarkIntensity = 0.2f;
	public float wish_BrightIntensity = 1f;

	void Update () {
		if (wish_dark) {
			GetComponent<Light>().intensity = wish_DarkIntensity;
			wish_dark = false;
		}
		if (wish_bright) {
			GetComponent<Light>().intensity = wish_BrightIntensity;
			wish_bright = false;
		}
	}
}
