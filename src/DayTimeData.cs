/*
 * Serializable record that pairs a part of the day with a parallax point position and a ratio.
 */
using UnityEngine;

[System.Serializable]
public struct DayTimeData {
    public DayTime DayTime;
    public float ParallaxPointPosition;
    public float DayTimeRatio;
}
