using System;

/// <summary>
/// Links a day time to the sun and moon ratios used for it.
/// </summary>
[Serializable]
public class HeaventlyBodyTransition
{
    public DayTime TransitionDayTime;
    public HeaventlyBodyTransitionInfo TransitionInfo;
}
