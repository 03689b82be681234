using UnityEngine;

public class DebugGreeter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The escaped quotes become part of the logged text.
		Debug.Log("\"dsfefesra\"");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
