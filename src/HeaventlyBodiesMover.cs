/*
 * Moves a body object along a spline curve by a distance ratio and tints its image from a gradient
 * at that ratio. Drags change the ratio directly, scaled by a speed curve and clamped to the range
 * chosen for a day time. SetObjectPosition picks that range and starts a coroutine that animates
 * from the current ratio to a target, segment by segment. Awake must run before any move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BansheeGz.BGSpline.Curve;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(BGCurve))]
[RequireComponent(typeof(LineRenderer))]
[Serializable]
public class HeaventlyBodiesMover : MonoBehaviour
{
	[SerializeField] private GameObject HeaventlyBody;
	[SerializeField] private Image HeaventlyBodyImage;
	public float CurrentDistanceRatio;
	public float StateDistanceRatio;
	
	public DayTime StateDayTime;
	
	public AnimationCurve SpeedCurve;

	public DayTimeClampValue CurrentClampValue;
	public Gradient ColorGradient;
	public List<DayTimeClampValue> ClampValues;
	private BGCurve _curve;
	private BGCurveBaseMath _curveBaseMath;

	protected void Awake()
	{
		_curve = GetComponent<BGCurve>();
		// Builds the curve math that UpdatePosition queries to turn a ratio into a world position.
		_curveBaseMath = new BGCurveBaseMath(_curve, true, 10, true);
	}
	

	/// <summary>
	/// Move position
	/// </summary>
	/// <param name="deltaOffset">
	/// Delta pos - will call when touch dragging 
	/// </param>
	public void MovePositionByOffset (float deltaOffset)
	{
		// The speed curve scales the drag at the current ratio; for example, a curve value of 0.5
		// turns a drag of 0.1 into 0.05.
		var offset = SpeedCurve.Evaluate(CurrentDistanceRatio) * deltaOffset;
		CurrentDistanceRatio += offset;
		// Keeps the ratio inside the range for the day time last passed to SetObjectPosition.
		CurrentDistanceRatio = Mathf.Clamp(CurrentDistanceRatio, CurrentClampValue.MinValue, CurrentClampValue.MaxValue);
		UpdatePosition();
				
	}

	private void UpdatePosition()
	{
		HeaventlyBodyImage.material.color = ColorGradient.Evaluate(CurrentDistanceRatio);
		Vector3 bodyPosition = _curveBaseMath.CalcPositionByDistanceRatio(CurrentDistanceRatio, false);
		HeaventlyBody.transform.position = bodyPosition;
	}

	/// <summary>
	/// Set Position
	/// </summary>
	/// <param name="newPosition">
	/// new position for moving body
	/// </param>
	///<param name = "stateDayTime">
	/// day time that selects the clamp values
	/// </param>
	public void SetObjectPosition(float newPosition, DayTime stateDayTime)
	{
		// Stops any running path animation, so two coroutines never both write
		// CurrentDistanceRatio.
		StopCoroutines();
		// First throws if no entry in ClampValues matches the day time.
		CurrentClampValue = ClampValues.First(obj => obj.DayTime.Equals(stateDayTime));
		StateDayTime = stateDayTime;
		StateDistanceRatio = newPosition;
		StartCoroutine(MoveHeaventlyBodyByPath());
	}



	public void SetObjectPosition(float newPosition, float startPosition, DayTime stateDayTime)
	{
		// Sets the start before the overload reads CurrentDistanceRatio as the origin of the path.
		CurrentDistanceRatio = startPosition;
		SetObjectPosition(newPosition, stateDayTime);
	}

	public void StopPlayChangePosition()
	{
		StopCoroutines();
	}

	IEnumerator MoveHeaventlyBodyByPath()
	{
		PathFrom0to1 bodyPath = aWeatherTools.CalculatePath(CurrentDistanceRatio, StateDistanceRatio);
		for (int i = 0; i < bodyPath.PathLines.Length; i++)
		{
			float startPoint = bodyPath.PathLines[i].Key;
			float endPoint = bodyPath.PathLines[i].Value;
			// Each segment begins by snapping to its start point.
			CurrentDistanceRatio = startPoint;
			UpdatePosition();
			float t = 0;
			while (Math.Abs(CurrentDistanceRatio - endPoint) > 0.001f)
			{
				// t grows by 2 per second, so each segment takes about half a second; Lerp caps t
				// at 1, so the 0.001 test is met.
				t += 2f * Time.deltaTime;
				CurrentDistanceRatio = Mathf.Lerp(startPoint, endPoint, t);
				UpdatePosition();

				yield return new WaitForEndOfFrame();
			}
		}
	}



	public void StopCoroutines()
	{
		StopAllCoroutines();
	}
}

[Serializable]
public struct DayTimeRatio
{
	public DayTime DayTime;
	public float RatioValue;

	public DayTimeRatio (DayTime dayTime, float ratioValue)
	{
		DayTime = dayTime;
		RatioValue = ratioValue;
	}


	/// <summary>
	/// Two values are equal only when both the day time and the ratio match.
	/// </summary>
	public override bool Equals(object obj)
	{
		var dayTimeRatio = (DayTimeRatio)obj;
		return DayTime.Equals(dayTimeRatio.DayTime) && RatioValue.Equals(dayTimeRatio.RatioValue);
	}
}
