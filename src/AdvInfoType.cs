/// <summary>
/// Seven int-backed values, none being 0 and provider being 6.
/// </summary>
public enum AdvInfoType : int
{
	none,
	wind,
	humidity,
	barometer,
	sunriseset,
	uv,
	provider
}
