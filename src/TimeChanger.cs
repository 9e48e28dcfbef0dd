/*
 * Menu toggle between 12- and 24-hour time. The stored flag is Is24HourFormat, the inverse of
 * _showAmPm. Each change saves it, relabels the item and reapplies the weather parameters.
 */
using UnityEngine;

public class TimeChanger : MenuChanger{
    private bool _showAmPm;

    void Start()
    {
        _showAmPm = !SettingsMng.instance().getBool(BoolValue.Is24HourFormat);
        _parrent.val = _showAmPm ? StrMenu.time_12 : StrMenu.time_24;
    }
    protected override void ChangeParams()
    {
        _showAmPm = !_showAmPm;
        SettingsMng.instance().setBool(BoolValue.Is24HourFormat, !_showAmPm);
        _connector._value.text = Localizator.GetText(_showAmPm ? StrMenu.time_12 : StrMenu.time_24);
        _parrent.val = _showAmPm ? StrMenu.time_12 : StrMenu.time_24;
        WeatherMng.SetupParams();
	}
}
