using UnityEngine;


/// <summary>
/// Replays NGUI position and scale tweens each time the object is enabled, by swapping in a fresh
/// copy of each tween that starts again from its from value.
/// </summary>
public class PlayTween : MonoBehaviour
{
	void OnEnable ()
	{
		UnityEngine.UI.Image image = GetComponent<UnityEngine.UI.Image>();
		// Tween position
		if (GetComponent<TweenPosition>()) {
			if (image) image.enabled = false; // Hide the image prior to tweening (in case OnEnable is called during a replay) 
			// Preserve settings
			TweenPosition tp = GetComponent<TweenPosition>();
			// Snaps to the start value first, so a replay does not tween from wherever the last
			// run ended.
			transform.localPosition = tp.from;
			if (image) image.enabled = true; // Show the image again after having tweened it
			// The old component is destroyed only after its settings are copied; Destroy takes
			// effect at frame end, so the copy is read from valid data.
			TweenPosition newTP = gameObject.AddComponent<TweenPosition>();
			newTP.from = tp.from;
			newTP.to = tp.to;
			newTP.animationCurve = tp.animationCurve;
			newTP.duration = tp.duration;
			newTP.delay = tp.delay;
			newTP.onFinished = tp.onFinished;
			newTP.PlayForward();
			Destroy (tp);
		}
		
		// Tween scale
		if (GetComponent<TweenScale>()) {
			if (image) image.enabled = false; // Hide the image prior to tweening (in case OnEnable is called during a replay) 
			// Preserve settings
			TweenScale ts = GetComponent<TweenScale>();
			transform.localScale = ts.from;
			if (image) image.enabled = true; // Show the image again after having tweened it
			TweenScale newTS = gameObject.AddComponent<TweenScale>();
			newTS.from = ts.from;
			newTS.to = ts.to;
			newTS.animationCurve = ts.animationCurve;
			newTS.duration = ts.duration;
			newTS.delay = ts.delay;
			newTS.onFinished = ts.onFinished;
			newTS.PlayForward();
			Destroy (ts);
		}
	}
	void Start()
	{
	}
	void Update()
	{
	}
}
