using System;

/// <summary>
/// Curve ratios the sun and moon start from and move to in a transition.
/// </summary>
[Serializable]
public class HeaventlyBodyTransitionInfo
{
    public float SunPosition;
    public float StartSunPosition;
    public float MoonPosition;
    public float StartMoonPosition;
}
