/**This enum keeps ids for boolean values in ValuesKeeper. Exept it values can keed Integer and string*/
public enum BoolValue : int
{
	/// <summary>
	/// Ids count up from 0; add new ones at the end so existing ids keep their numbers.
	/// </summary>
	IsCheckShellSetup,
	Is24HourFormat,
	IsDemo,
	IsShowUpdateDialog,
	IsShowFps,
	ShowNotify,
    MoveDayOnSlide,
	ShowClickEffectOnWallpaper,
	IsWifiUpdateOnly,
	IsFirstStart,
	ShowNotifyOnStart
}
