using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Subtitles from the SRT file beside the movie (same name, .srt). Once yinpianStart is set, the
/// TextMesh shows the entry whose span holds the time since then, and nothing between entries.
/// </summary>
public class LoadZiMuMobile : MonoBehaviour {
	public bool yinpianStart;		//影片开始

	private List<(float start, float end, string text)> entries = new List<(float, float, string)>();
	private float startTime = -1;

	/// <summary>
	/// No SRT file means no subtitles.
	/// </summary>
	public void SetstrFileName(string moviePath) {
		entries.Clear();
		string srtPath = Path.ChangeExtension(moviePath, ".srt");
		if (!File.Exists(srtPath)) return;

		string[] lines = File.ReadAllLines(srtPath);
		for (int i = 0; i < lines.Length; i++) {
			string[] span = lines[i].Split(new[] { "-->" }, StringSplitOptions.None);
			if (span.Length != 2) continue;
			List<string> text = new List<string>();
			while (++i < lines.Length && lines[i].Trim() != string.Empty) text.Add(lines[i]);
			entries.Add((Seconds(span[0]), Seconds(span[1]), string.Join("\n", text)));
		}
	}

	// SRT stamps are hh:mm:ss,fff.
	static float Seconds(string stamp) {
		return (float)TimeSpan.Parse(stamp.Trim().Replace(',', '.'), CultureInfo.InvariantCulture).TotalSeconds;
	}

	void Update () {
		if (!yinpianStart) return;
		if (startTime < 0) startTime = Time.time;

		float t = Time.time - startTime;
		string shown = string.Empty;
		foreach (var entry in entries) {
			if (t >= entry.start && t < entry.end) shown = entry.text;
		}
		GetComponent<TextMesh>().text = shown;
	}
}
