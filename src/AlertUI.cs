using UnityEngine;

/// <summary>
/// The alert panel. wish_Alert holds one panel a state: 0 loading, 1 no resource, 2 data error,
/// 3 network lost, 4 seeking, which is also the seek preview.
/// </summary>
public class AlertUI : MonoBehaviour {
	public GameObject[] wish_Alert;
	public GameObject wish_NullWifi;		//移动网络提示 带 See / NoSee
	public VisualSelection wish_VisualSelection;

	public bool wish_IsHide;
	public bool wish_IsNullWifiShow;

	void Update () {
		if (wish_IsHide) {
			wish_IsHide = false;
			Hide();
		}
		if (!wish_IsNullWifiShow) {
			wish_NullWifi.SetActive(false);
		}
	}

	public void AlertUIState(int state) {
		for (int i = 0; i < wish_Alert.Length; i++) {
			wish_Alert[i].SetActive(i == state);
		}
	}

	public void Hide() {
		AlertUIState(-1);
	}

	public void NullWifi() {
		wish_NullWifi.SetActive(true);
		wish_IsNullWifiShow = true;
		wish_VisualSelection.NullWifi();
	}

	public void RewOrFFShow() {
		wish_Alert[4].SetActive(true);
	}

	public void RewOrFFHide() {
		wish_Alert[4].SetActive(false);
	}
}
