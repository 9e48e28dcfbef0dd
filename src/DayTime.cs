/// <summary>
/// The declared order gives Morning 0 through Night 3, matching DownPanelMng's part indices.
/// </summary>
public enum DayTime
{
    Morning,
    Day,
    Evening,
    Night
}
