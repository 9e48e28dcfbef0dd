/*
 * Shows a lens effect that follows the time of day. UpdateDayPos turns the effect on inside a time
 * window and sets the lens height from how far through that window the time is. Update then eases
 * a shared factor toward 1 or 0 and scales each LensPoint by it. Resize picks which window applies
 * for the screen orientation.
 */
using UnityEngine;

public class DayLenseChanger : IScreenResize {
	public Transform lensObj;
	private float start = 0;
	private float stop;
	public float startLandscape;
	public float stopLandscape;
	public float startPortal;
	public float stopPortal;
	public float _x;
	public LensPoint[] _lenses;
	public bool isPortal = false;
	public float _time;
	public float cur;
	public float velosity;
	public bool _enabled;

	/// <summary>
	/// Only LandscapeLeft counts as landscape; every other orientation uses the portrait window.
	/// </summary>
	public override void Resize(ScreenOrientation orientation)
	{
		if (orientation == ScreenOrientation.LandscapeLeft) {
			start = startLandscape;
			stop = stopLandscape;
		} else {
			start = startPortal;
			stop = stopPortal;
		}
	}

	public void Start()
	{
		// Until Resize is called, the landscape window is used.
		start = startLandscape;
		stop = stopLandscape;
	}

	public void UpdateDayPos(float time){
		_time = time;
		setEnable (time >= start && time <= stop);
		if (gameObject.activeSelf) {
			// Maps the window onto 0..1. With start 6, stop 18 and time 12, daytime is 0.5 and the
			// lens y scale is 4.5.
			float daytime = (time - start) / (stop - start);
			_x = daytime;
			lensObj.localScale = new Vector3 (1, (1 - daytime)*9f, 1);
		}
	}
	
	public void setEnable(bool enable){
		_enabled = enable;
	}

	public void Update()
	{
		// Eases cur toward its target with a smoothing time of 0.3 seconds, so lenses grow and
		// shrink smoothly rather than popping.
		cur = Mathf.SmoothDamp (cur, _enabled ? 1 : 0, ref velosity, 0.3f);
		foreach(LensPoint lp in _lenses){
			Vector3 scale = lp.transform.localScale;
			// An axis is touched only when its target size is positive; an axis with a value of 0
			// or less keeps its current scale.
			if (lp.sx > 0) scale.x = cur * lp.sx;
			if (lp.sy > 0) scale.y = cur * lp.sy;
			if (lp.sz > 0) scale.z = cur * lp.sz;
			lp.transform.localScale = scale;
		}
	}

	public void OnDisable()
	{
		// Resets the easing so that lenses start from zero size when the object is turned back on.
		cur = 0;
		velosity = 0;
		foreach(LensPoint lp in _lenses){
			Vector3 scale = lp.transform.localScale;
			if (lp.sx > 0) scale.x = cur * lp.sx;
			if (lp.sy > 0) scale.y = cur * lp.sy;
			if (lp.sz > 0) scale.z = cur * lp.sz;
			lp.transform.localScale = scale;
		}
	}
}
