/**This enum keeps ids for integer values in ValuesKeeper. Exept it values can keed Boolean and string*/
public enum IntValue : int
{
	/// <summary>
	/// Ids count up from 0, so insert new ones only at the end. None and MaxId are ordinary ids
	/// here, not bounds.
	/// </summary>
	SelectedBackground,
	SelectedColor,
	ProviderId,
	ServerVer,
	WallpaperTemperaturePos,
	UpdatePeriod,
	CurrentVer,
	VerOfLastChangelog,
    PreassureUnit,
    SpeedUnit,
	TemperatureUnit,
    InfoPos,
    NavPos,
	None,
	MaxId,
	CurrentWeatherId
}
