/// <summary>
/// The range a heavenly body may be dragged in while a time of day is shown.
/// </summary>
[System.Serializable]
public struct DayTimeClampValue
{
    public DayTime DayTime;
    public float MinValue;
    public float MaxValue;
}
