using System;
using System.Collections.Generic;

/// <summary>
/// A time of day of the sun and moon, with the transitions from it to each time of day.
/// </summary>
[Serializable]
public class BaseHeaventlyBodyState
{
    public DayTime StateDayTime;
    public List<HeaventlyBodyTransition> TransitionData;
}
