// Stands in for Unity: Gradient and AnimationCurve (keys and evaluation; the curve is linear between keys).
using System;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        public Color Evaluate(float time)
        {
            var c = Between(colorKeys.OrderBy(k => k.time).Select(k => (k.time, k.color)).ToArray(), time, Color.white, Color.Lerp);
            c.a = Between(alphaKeys.OrderBy(k => k.time).Select(k => (k.time, k.alpha)).ToArray(), time, 1f, Mathf.Lerp);
            return c;
        }
        internal static T Between<T>((float time, T value)[] keys, float t, T none, Func<T, T, float, T> lerp)
        {
            if (keys.Length == 0) return none;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; } = new Keyframe[0];
        /// <summary>
        /// Straight lines between keys, tangents ignored; Unity evaluates a Hermite curve, so
        /// values between keys differ.
        /// </summary>
        public float Evaluate(float time) => Gradient.Between(keys.OrderBy(k => k.time).Select(k => (k.time, k.value)).ToArray(), time, 0f, Mathf.Lerp);
    }
}
