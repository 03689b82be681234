using UnityEngine;

/// <summary>
/// The advert's player. It loads its own clip; TXTFileComFun and UVmuTest only play and stop it.
/// </summary>
public class AdvertisingPlayCtrl : MediaPlayerCtrl {
	public string advertClip;		//广告文件名

	void Start () {
		Load(advertClip);
	}
}
