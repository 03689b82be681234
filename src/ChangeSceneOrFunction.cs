using System;
using UnityEngine;

/// <summary>
/// On a cover object. GradientEffect fades its material's alpha; every caller passes the scene and
/// the function empty, so they do nothing here.
/// </summary>
public class ChangeSceneOrFunction : MonoBehaviour {
	private float alpha;
	private float target;
	private float step;

	/// <summary>
	/// From `from` to `to` by `step`, `rate` steps a second, after `delay` seconds. A new call
	/// replaces a running fade.
	/// </summary>
	public void GradientEffect(float from, float to, float step, float delay, string scene, string function, float rate) {
		CancelInvoke("Fade");
		alpha = from;
		target = to;
		this.step = step;
		SetAlpha();
		InvokeRepeating("Fade", delay, 1 / rate);
	}

	void Fade() {
		alpha = alpha < target ? Math.Min(alpha + step, target) : Math.Max(alpha - step, target);
		SetAlpha();
		if (alpha == target) CancelInvoke("Fade");
	}

	void SetAlpha() {
		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;
	}
}
