/*
 * Menu changer for the background: Prepare restores the saved index, and each change asks the
 * panorama manager to advance, then shows the new name.
 */
using UnityEngine;

public class BackgroundChange : MenuChanger
{
	private int _i;
	
	public StrMenu[] _panoramNames;
	
	public PanoramMng _mng;

	private void UpdName()
	{
        if(_connector != null)
		    _connector._value.text = Localizator.GetText(_panoramNames[_i]);
        _parrent.val = _panoramNames[_i];
	}
	
	public override void Prepare()
	{
		_i = SettingsMng.instance().getInt( IntValue.SelectedBackground);
		// The clamp keeps a stale saved index inside _panoramNames.
		_i = Mathf.Clamp(_i,0,_panoramNames.Length-1);
		UpdName();
	}
	protected override void ChangeParams()
	{
		_i = _mng.SetNextPanoram();
		UpdName();
	}
}
