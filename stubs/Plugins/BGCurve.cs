// Stands in for BG Curve (BansheeGz.BGSpline.Curve): a curve component and the math that walks it.
// The curve is the polyline through Points (local to the curve's transform).
using System.Collections.Generic;
using UnityEngine;

namespace BansheeGz.BGSpline.Curve
{
	public class BGCurve : MonoBehaviour
	{
		public List<Vector3> Points = new List<Vector3>();
	}

	public class BGCurveBaseMath
	{
		private readonly BGCurve curve;

		public BGCurveBaseMath(BGCurve curve, bool option, int sections, bool option2) { this.curve = curve; }

		// The point at that fraction of the polyline's length; world space (position and lossyScale) unless local.
		public Vector3 CalcPositionByDistanceRatio(float ratio, bool local)
		{
			var points = new List<Vector3>();
			Vector3 s = curve.transform.lossyScale, o = curve.transform.position;
			foreach (var p in curve.Points) points.Add(local ? p : o + new Vector3(p.x * s.x, p.y * s.y, p.z * s.z));
			float total = 0f;
			for (int i = 1; i < points.Count; i++) total += (points[i] - points[i - 1]).magnitude;
			float left = Mathf.Clamp01(ratio) * total;
			for (int i = 1; i < points.Count; i++)
			{
				float length = (points[i] - points[i - 1]).magnitude;
				if (left <= length && length > 0f) return points[i - 1] + (points[i] - points[i - 1]) * (left / length);
				left -= length;
			}
			return points[points.Count - 1];
		}
	}
}
