/*
 * Generic menu changer that cycles an integer setting through the labels in _names, wrapping to 0.
 * It saves the index and reapplies the weather parameters; nothing happens when _val is None.
 */
using UnityEngine;

public class ValueChanger : MenuChanger
{
	public StrMenu[] _names;
	
	private int _i;
	
	public IntValue _val = IntValue.None;
	public bool _isNeedToUpdateWeatherOnChange;
	
	void Start()
	{
		if(_val != IntValue.None)
		{
			_i = SettingsMng.instance().getInt(_val);
			// Clamping keeps a saved index valid if _names is shorter: a saved 7 with three names
			// shows index 2.
			_i = Mathf.Clamp(_i,0,_names.Length-1);
            if ( _parrent != null)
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
            if (_connector != null)
                _connector._value.text = Localizator.GetText(_names[_i]);
            _parrent.val = _names[_i];
			SettingsMng.instance().setInt(_val,_i);
			if(_isNeedToUpdateWeatherOnChange)
			{
				WeatherUpdater.Refresh();
			}
            WeatherMng.SetupParams();
		}
	}
}
