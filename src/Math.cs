using UnityEngine;

public class Math {

	/// <summary>
	/// t is held to 0..1, so a slide ends exactly on its target.
	/// </summary>
	public static Vector2 Vector2Lerp (Vector2 from, Vector2 to, float t) {
		t = Mathf.Clamp01(t);
		return from + (to - from) * t;
	}
}
