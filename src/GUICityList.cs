/*
 * Shows a full-screen modal list of saved weather entries with buttons to select, delete, pick the
 * demo or add a city. While open it freezes game time and enables mouse input, and closing it
 * restores time and refreshes the weather.
 */
using UnityEngine;

[RequireComponent(typeof(GUIMouseBehavor))]
public class GUICityList : MonoBehaviour {
    
	private GUIMouseBehavor mouse;
	
	private bool _showChoise = false;
	private Rect _mainBtn;
	private Rect _btn1;
	private Rect _btn2;
	private Rect _back;
	
	public GUISkin _skin;
	
	private WeatherList infList;
	
	private int h = 10;
	
	// Use this for initialization
	void Start () {
		mouse = (GUIMouseBehavor)GetComponent(typeof(GUIMouseBehavor));
		mouse.enabled = false;
		// The row's choice button takes four fifths of the width minus a 10-pixel gap, and the
		// delete button takes the last fifth.
		_mainBtn = new Rect(Screen.width/10, 0, Screen.width*8/10, Screen.height/11);
		_btn1 = new Rect(_mainBtn.x, _mainBtn.y, _mainBtn.width*4f/5f - 10f, _mainBtn.height);
		_btn2 = new Rect(_mainBtn.x + _mainBtn.width*4f/5f, _mainBtn.y, _mainBtn.width*1f/5f, _mainBtn.height);
		_back = new Rect(0, BanerMng.GetBanerGUIDy(), Screen.width, Screen.height);
		
		h = (int)(h * ScreenMng.GetDPI());
	}
	
	public void ChangeStatus(){
		_showChoise = !_showChoise;
		infList = WeatherMng.GetWeatherList();
		mouse.enabled = _showChoise;
		if(_showChoise){
			Time.timeScale = 0f;
		}else{
			Time.timeScale = 1.0f;
			WeatherUpdater.Refresh();
		}
	}
	
	void OnGUI () {
		if(_showChoise){
			// Escape closes the list as well.
			if(Input.GetKeyDown (KeyCode.Escape)){
				ChangeStatus();
			}
			GUI.skin = _skin;

			GUI.Box(_back, string.Empty);
			
			// The deletion is deferred until after the loop so the indices used by the loop stay
			// valid, then the list is reloaded.
			int id = -1;
			// Centers the rows plus the two extra buttons; with 2 rows, height 60, gap 10 and
			// screen height 660, y starts at (660 - 270) / 2 = 195, shifted by half the banner
			// offset.
			float y = (Screen.height - (infList.GetListCount()+1)*(_mainBtn.height + h) - _mainBtn.height)/2f + BanerMng.GetBanerGUIDy()/2f;
			for(int i = 0; i < infList.GetListCount(); i++){
				if(GUI.Button(new Rect(_btn1.x, y, _btn1.width, _btn1.height), infList.GetElementName(i))){
					ChangeWeather(infList.GetElementId(i));
				}
				if(GUI.Button(new Rect(_btn2.x, y, _btn2.width, _btn2.height), "Del.")){
					id = infList.GetElementId(i);
				}
				y += _btn1.height + h;
			}
			
			if(id != -1){
				DelWeather(id);
			}
			
			if(GUI.Button(new Rect(_mainBtn.x, y, _mainBtn.width, _mainBtn.height), Localizator.GetText(Str.demo))){
				// Id -1 selects the demo weather.
				ChangeWeather(-1);
			}
			y += _mainBtn.height + h;
			if(GUI.Button(new Rect(_mainBtn.x, y, _mainBtn.width, _mainBtn.height), Localizator.GetText(StrMenu.add_city_1) + " " + Localizator.GetText(StrMenu.add_city_2))){
				// The list is closed, which restores time scale, before the city form is shown.
				ChangeStatus();
				SelectCity.ShowForm();
			}
		}
			
	}
	
	private void ChangeWeather(int weatherId){
		WeatherMng.SetCurrentWeather(weatherId);
		ChangeStatus();
	}
	
	private void DelWeather(int weatherId){
		WeatherMng.RemoveWeather(weatherId);
		infList = WeatherMng.GetWeatherList();
	}
}
