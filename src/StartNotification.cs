/*
 * Shows a one-time modal prompt that asks whether to enable notifications. The prompt opens on the
 * first start, and the ShowNotifyOnStart setting is cleared at once so it will not open again.
 * While it is open, scaled time is paused and the mouse component is enabled. Either button stores
 * the answer, passes it to Caller and closes the prompt.
 */
using UnityEngine;

[RequireComponent(typeof(GUIMouseBehavor))]
public class StartNotification : MonoBehaviour
{
		
	private GUIMouseBehavor mouse;
	private bool _showForm = false;
	private Rect _back;
	private Rect _notif;
	private Rect _btnYes;
	private Rect _btnNo;
	public GUISkin _skin;
	
	private WeatherList infList;
	int h = 10;
	
	void Start ()
	{	
		mouse = (GUIMouseBehavor) GetComponent(typeof(GUIMouseBehavor));
		mouse.enabled = false;
		
		_notif = new Rect(Screen.width/20, BanerMng.GetBanerGUIDy() + Screen.height/4, Screen.width*9/10, Screen.height/4);
		// The button gap is scaled by the screen DPI.
		h = (int)(h * ScreenMng.GetDPI());
		// The two buttons split the prompt width, with one gap between them, and sit one gap below
		// it.
		_btnNo = new Rect(_notif.x, _notif.yMax + h, _notif.width/2 - h/2, Screen.height/10);
		_btnYes = new Rect(_notif.xMax - _btnNo.width, _btnNo.y, _btnNo.width, _btnNo.height);
		_back = new Rect(0,BanerMng.GetBanerGUIDy(),Screen.width,Screen.height);
		
		if(SettingsMng.instance().getBool(BoolValue.ShowNotifyOnStart))
		{
			// The flag is cleared before the prompt opens, so it shows on the first start only.
			SettingsMng.instance().setBool(BoolValue.ShowNotifyOnStart, false);
			ChangeStatus();
		}
	}

	/// <summary>
	/// Toggles visibility; the mouse component and scaled time follow the shown state.
	/// </summary>
	public void ChangeStatus()
	{
		_showForm = !_showForm;
		mouse.enabled = _showForm;
		if(_showForm)
		{
			Time.timeScale = 0;
		}else{
			Time.timeScale = 1;
		}
	}
		
	private void OnGUI()
	{
		if(_showForm)
		{
			// Escape closes the prompt without storing an answer.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				ChangeStatus();
			}
			
			GUI.skin = _skin;
			GUI.Box(_back,string.Empty);
			GUI.Label(_notif, Localizator.GetText(Str.show_notify));
			
			if (GUI.Button(_btnNo,Localizator.GetText(Str.no)))
			{
				SettingsMng.instance().setBool(BoolValue.ShowNotify, false);
				Caller.SetNotify(false);
				ChangeStatus();
			}
			if (GUI.Button(_btnYes,Localizator.GetText(Str.yes)))
			{
					SettingsMng.instance().setBool(BoolValue.ShowNotify, true);
					Caller.SetNotify(true);
					ChangeStatus();
			}
		}
	}
}
