using UnityEngine;

/// <summary>
/// The player that the host drives. Load plays at once from the given position, since
/// GarnelioComFun never calls Play and its checkState waits for status 3 (playing).
/// </summary>
public class GarneLioMediaPlayerCtrl : MediaPlayerCtrl {

	public void Load(string path, string seekPos) {
		Load(path);
		SeekTo(int.Parse(seekPos));
		Play();
	}

	public int GetStatus() {
		return (int)GetState();
	}

	public void Resume() {
		Play();
	}

	public float GetVolume() {
		return volume;
	}
}
