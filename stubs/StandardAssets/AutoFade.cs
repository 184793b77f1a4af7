// Stand-in for the outside fade script: a kept object covers the screen with a colour, fading out, loads the
// level, then fades in and destroys itself.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour {
	Texture2D cover;
	Color color;

	public static void LoadLevelFade (int level, float fadeOutTime, float fadeInTime, Color color) {
		Begin(fadeOutTime, fadeInTime, color, () => Application.LoadLevel(level));
	}

	public static void LoadLevelFade (string level, float fadeOutTime, float fadeInTime, Color color) {
		Begin(fadeOutTime, fadeInTime, color, () => Application.LoadLevel(level));
	}

	static void Begin (float fadeOutTime, float fadeInTime, Color color, System.Action load) {
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		AutoFade fade = go.AddComponent<AutoFade>();
		fade.color = color;
		fade.cover = new Texture2D(1, 1);
		fade.cover.name = "AutoFade";
		fade.StartCoroutine(fade.Fade(fadeOutTime, fadeInTime, load));
	}

	IEnumerator Fade (float fadeOutTime, float fadeInTime, System.Action load) {
		for (float t = 0f; t < fadeOutTime; t += Time.deltaTime) {
			SetAlpha(t / fadeOutTime);
			yield return null;
		}
		SetAlpha(1f);
		load();
		yield return null;
		for (float t = 0f; t < fadeInTime; t += Time.deltaTime) {
			SetAlpha(1f - t / fadeInTime);
			yield return null;
		}
		Destroy(gameObject);
	}

	void SetAlpha (float alpha) {
		cover.SetPixels(new[] { new Color(color.r, color.g, color.b, alpha) });
	}

	void OnGUI () {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), cover);
	}
}
