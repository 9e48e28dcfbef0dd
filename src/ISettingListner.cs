/// <summary>
/// Single parameterless settingChange callback for objects that react to setting changes.
/// </summary>
public interface ISettingListner
{
	void settingChange();
}
