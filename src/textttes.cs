/*
 * A button asks the Android activity to run funMobileModel; MobileModel stores a string that the
 * button label then shows after "A:".
 */
using UnityEngine;

public class textttes : MonoBehaviour {
	private string stringToEdit = "mayemeiyou";
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		if (GUILayout.Button("A:" + stringToEdit, GUILayout.Width(280), GUILayout.Height(100)))
		{
			AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc1.GetStatic<AndroidJavaObject>("currentActivity");

			activity.Call("funMobileModel");
		}
	}

	private void MobileModel(string str)
	{
		stringToEdit = str;
	}
}
