/*
 * Chooses the next scene from a play mode supplied by the Android activity. Start asks the current
 * activity for it through onGetModel, and setModel loads scene 2 for mode "20" and scene 1 for any
 * other value. waitAndGetModel repeats the request after waitTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Timers;

public class ScenenItialize : MonoBehaviour {
	[HideInInspector]
	public string FileTextPath;
	[HideInInspector]
	public string isSelectMovie;
    /// <summary>
    /// "1000" stays the mode until setModel replaces it.
    /// </summary>
    [HideInInspector]
    public string sPlayMode = "1000";
	
	
	void Start () 
	{
		Debug.LogError("ScenenItializeStart");
		Debug.LogError("ScenenItializesPlayMode");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Debug.LogError("ScenenItializesAndroidJavaClass");
		m_activity.Call("onGetModel");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void setModel(string fPlayMode)
	{
		Debug.LogError("set PlayMode:"+ fPlayMode);
		sPlayMode = fPlayMode;
		if (sPlayMode == "20")
		{
			Debug.LogError("get PlayMode 20:"+ sPlayMode);
			Application.LoadLevel(2);
		}
		else 
		{
			Debug.LogError("get PlayMode 0:"+ sPlayMode);
			Application.LoadLevel(1);
		}
	}
	
	IEnumerator waitAndGetModel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Debug.LogError("onGetModel");
		m_activity.Call("onGetModel");
	}
	
	void OnGUI()
	{
	}
	
	#region private

	[HideInInspector]
	private AndroidJavaObject m_activity;
    #endregion
}
