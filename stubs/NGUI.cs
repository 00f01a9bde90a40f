// Stand-in for NGUI, the UI kit: labels, sprites and the position and scale tweens that the
// scripts use. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {}

/// <summary>
/// After PlayForward and the delay, moves the value from `from` to `to` over the duration, then
/// runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public Vector3 from, to;
	public AnimationCurve animationCurve;
	public float duration = 1, delay;
	public System.Action onFinished;
	float elapsed = -1;

	public void PlayForward () { elapsed = 0; }
	protected abstract void Apply (Vector3 value);
	protected void Update () {
		if (elapsed < 0)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float f = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
		Apply(from + (to - from) * f);
		if (f >= 1) {
			elapsed = -1;
			if (onFinished != null)
				onFinished();
		}
	}
}

public class TweenPosition : UITweener {
	protected override void Apply (Vector3 value) { transform.localPosition = value; }
}

public class TweenScale : UITweener {
	protected override void Apply (Vector3 value) { transform.localScale = value; }
}
