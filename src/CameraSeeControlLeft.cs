using UnityEngine;

/// <summary>
/// On an eye camera. The two-screen modes "1" and "11" hide the other eye's screen layer; every
/// other mode, the hold "100" too, shows all.
/// </summary>
public class CameraSeeControlLeft : MonoBehaviour {
	public string sPlayMode = "0";
	public int otherEyeLayer;

	void Update () {
		GetComponent<Camera>().cullingMask = (sPlayMode == "1" || sPlayMode == "11") ? ~(1 << otherEyeLayer) : -1;
	}
}
