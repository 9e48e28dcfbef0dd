/*
 * On/off menu toggle for the FPS display: Start restores the saved flag, and each change flips it,
 * saves it, relabels the item and shows or hides the FPS object.
 */
using UnityEngine;

public class FpsChanger : MenuChanger {
	private bool _showFps;
	
	public GameObject _fps;
	
	void Start()
	{
		_showFps = SettingsMng.instance().getBool(BoolValue.IsShowFps);
		_parrent.val = _showFps ? StrMenu.on : StrMenu.off;
		_fps.SetActive(_showFps);
	}
	protected override void ChangeParams()
	{
		_showFps = !_showFps;
		SettingsMng.instance().setBool(BoolValue.IsShowFps,_showFps);
		_connector._value.text = Localizator.GetText(_showFps ? StrMenu.on : StrMenu.off);
		_parrent.val = _showFps ? StrMenu.on : StrMenu.off;
		_fps.SetActive(_showFps);
	}
}
