/*
 * Serializable config that holds a single part-of-day value.
 */
using UnityEngine;

[System.Serializable]
public struct HeaventlyBodyConfig {
    public DayTime StateDayTime;
}
