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

		// The world point (position and lossyScale) at that fraction of the polyline's length.
		public Vector3 CalcPositionByDistanceRatio(float ratio, bool local)
		{
			Vector3 s = curve.transform.lossyScale, o = curve.transform.position;
			var points = curve.Points.ConvertAll(p => o + new Vector3(p.x * s.x, p.y * s.y, p.z * s.z));
			float left = 0f;
			for (int i = 1; i < points.Count; i++) left += (points[i] - points[i - 1]).magnitude;
			left *= ratio;
			for (int i = 1; i < points.Count; i++)
			{
				float length = (points[i] - points[i - 1]).magnitude;
				if (left <= length) return points[i - 1] + (points[i] - points[i - 1]) * (left / length);
				left -= length;
			}
			return points[points.Count - 1];
		}
	}
}
