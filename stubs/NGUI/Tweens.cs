// Stand-in for NGUI: the tweens, which move a widget's alpha or an object's position over time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float elapsed;

	void OnEnable () { elapsed = 0f; }

	void Update () {
		elapsed += Time.deltaTime;
		float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Sample(factor);
		if (factor >= 1f)
			enabled = false;
	}

	protected abstract void Sample (float factor);
}

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void Sample (float factor) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = Mathf.Lerp(from, to, factor);
	}

	// Fades the widget on go from its alpha now to alpha over duration; at once for 0.
	public static TweenAlpha Begin (GameObject go, float duration, float alpha) {
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.alpha : alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.enabled = false;
		tween.enabled = true;
		if (duration <= 0f) {
			tween.Sample(1f);
			tween.enabled = false;
		}
		return tween;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample (float factor) {
		transform.localPosition = from + (to - from) * factor;
	}
}
