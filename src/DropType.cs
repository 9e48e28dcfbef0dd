/// <summary>
/// Six values, rain then snow, each at min, normal and max, numbered 0 to 5.
/// </summary>
public enum DropType : int
{
	rain_min,
	rain_normal,
	rain_max,
	snow_min,
	snow_normal,
	snow_max
}
