/*
 * Cycles the update period through five choices and saves the chosen index; nothing happens when
 * _val is None. After a change it may refresh the weather, and it always reapplies the weather
 * parameters.
 */
using UnityEngine;

public class UpdChanger : MenuChanger
{
	public StrMenu[] _names;
	
	private int _i;
	
	public IntValue _val = IntValue.UpdatePeriod;
    public bool _isNeedToUpdateWeatherOnChange;
	
	void Start()
	{
		if(_val != IntValue.None)
		{
            _names = new StrMenu[5] { StrMenu.upd1, StrMenu.upd3, StrMenu.upd6, StrMenu.upd12, StrMenu.upd24 };
			_i = SettingsMng.instance().getInt(_val);
			_i = Mathf.Clamp(_i,0,4);
			// Under a free licence only the last three choices, indices 2 to 4, are allowed.
			if(LicenseManager.isFree())
				_i = Mathf.Clamp(_i,2,4);
			_parrent.val = _names[_i];
		}
	}
	
    public override void Prepare()
    {
		if(_val != IntValue.None)
		{
			_i = SettingsMng.instance().getInt(_val);
			_i = Mathf.Clamp(_i,0,_names.Length-1);
			_parrent.val = _names[_i];
		}
	}
	
	protected override void ChangeParams()
	{
		if(_val != IntValue.None)
		{
			_i++;
			if(_i >= _names.Length)
				_i = 0;
			// Under a free licence the wrap to 0 is clamped up to 2, so the cycle runs 2, 3, 4, 2.
			if(LicenseManager.isFree())
				_i = Mathf.Clamp(_i,2,4);
            if (_connector != null)
                _connector._value.text = Localizator.GetText(_names[_i]);
            _parrent.val = _names[_i];
			SettingsMng.instance().setInt(_val,_i);
            if (_isNeedToUpdateWeatherOnChange)
            {
                WeatherUpdater.Refresh();
            }
            WeatherMng.SetupParams();
		}
	}
}
