using UnityEngine;

/// <summary>
/// On the VR camera. UIControl turns it on and off; while on, a touch's drag turns the camera
/// about the vertical axis.
/// </summary>
public class TouchOrb : MonoBehaviour {
	public float degreesPerPixel = 0.2f;

	void Update () {
		if (Input.touchCount > 0) {
			transform.rotation = Quaternion.AngleAxis(-Input.GetTouch(0).deltaPosition.x * degreesPerPixel, Vector3.up) * transform.rotation;
		}
	}
}
