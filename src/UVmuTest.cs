/*
 * Test GUI with two buttons that restart the player and switch layout: button 1 shows the left and
 * right objects and hides the main renderer, button 2 hides them and draws only the main renderer.
 */
using UnityEngine;

public class UVmuTest : MonoBehaviour {

	public GameObject goZuoping;
	public GameObject goYouping;
	public GameObject goPing;

	private AdvertisingPlayCtrl ping;

	void Start () {
		ping = (AdvertisingPlayCtrl)goPing.GetComponent("AdvertisingPlayCtrl");
	
	}
	
	void Update () {
	
	}

	void OnGUI()
	{
		if (GUILayout.Button("1", GUILayout.Width(280), GUILayout.Height(100)))
        {
			ping.Stop();
			ping.Play();
			goZuoping.SetActive(true);
			goYouping.SetActive(true);
			goPing.SetActive(true);
			goPing.renderer.enabled = false;
		}
		if (GUILayout.Button("2", GUILayout.Width(280), GUILayout.Height(100)))
		{
			ping.Stop();
			ping.Play();
			goZuoping.SetActive(false);
			goYouping.SetActive(false);
			goPing.SetActive(true);
			goPing.renderer.enabled = true;
		}
	}
}
