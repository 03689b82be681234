/*
 * Logs this object's local Euler angles at start and offers a button that sets serviceStand's
 * world rotation to a fixed combination of three axis rotations.
 */
using UnityEngine;

public class shuxue : MonoBehaviour {


	public GameObject serviceStand;
	void Start () {
		Debug.Log ("x:"+transform.localEulerAngles.x);
		Debug.Log ("Y:"+transform.localEulerAngles.y);
		Debug.Log ("Z:"+transform.localEulerAngles.z);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI()
	{
		if (GUILayout.Button("SHENQIDESHI", GUILayout.Width(280), GUILayout.Height(200)))
		{
			// The product applies right to left: -30 degrees about Y first, then -15 about X, then
			// -45 about Z.
			Quaternion  lookRotation =Quaternion.AngleAxis(-45, new Vector3(0, 0, 1)) * Quaternion.AngleAxis(-15, new Vector3(1, 0, 0)) * Quaternion.AngleAxis(-30, new Vector3(0, 1, 0));	

			serviceStand.transform.rotation = lookRotation;
		}
	}
}
