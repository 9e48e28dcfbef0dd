/*
 * Draws a full-screen city search form with immediate-mode GUI while the game is paused. A search
 * starts an asynchronous city lookup and shows an animated wait icon until the callback stores the
 * results. Each result becomes a button that adds that city's weather and closes the form. A
 * current-position button, or a location-settings button, appears when the weather list has no
 * location entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectCity : MonoBehaviour
{
	public GUIMouseBehavor mouse;
	
	private Rect name_pos;
	private Rect search_pos;
	private Rect back_pos;
	public int dif_h = 20;

	private Rect background;
	private Rect wait_pos;
	
	private List<CityInfo> _foundCities = new List<CityInfo>();
	private string cityName = string.Empty;
	
	/// <summary>
	/// Set in Start, so ShowForm works only after this component has started.
	/// </summary>
	private static SelectCity _instance;
	private bool showForm = false;
	public GUISkin _skin;
	
	private bool showSearchIcon = false;
	public Texture waitTex;
	private Rect wait_rect;
	private int waitX = 0;
	private int waitY = 0;
	private float time = 0f;
	/// <summary>
	/// Seconds each wait-animation frame is shown.
	/// </summary>
	private float delta = 0.1f;
	private long start_time;
	
	private void Start()
	{
		_instance = this;
		// All layout is offset down by the banner height and sized from the screen: the back
		// button is 9/10 of the width and 1/12 of the height. The name field takes 70% of that
		// width, and the search button takes the rest minus one gap.
		background = new Rect(0,BanerMng.GetBanerGUIDy(),Screen.width,Screen.height);
		back_pos = new Rect(Screen.width / 20, dif_h + BanerMng.GetBanerGUIDy(), 9*Screen.width / 10, Screen.height / 12);
		name_pos = new Rect(back_pos.x, back_pos.yMax + dif_h, back_pos.width * 0.7f, back_pos.height);
		search_pos = new Rect(name_pos.xMax + dif_h, name_pos.y, back_pos.width - name_pos.width - dif_h, name_pos.height);
		
		float size = Screen.width / 5;
		wait_pos = new Rect((Screen.width - size)/2,(Screen.height - size)/2,size,size);
		// The wait texture is read as a 4-by-3 frame sheet: each frame is a quarter of the width
		// and a third of the height in texture coordinates.
		wait_rect = new Rect(0.25f,0,0.25f,0.333333f);
	}
	
	private void StartSearch(string name)
	{
		// Nulling the list hides the previous results until DataLoaded delivers new ones.
		_foundCities = null;
		showSearchIcon = true;
		WeatherProviderMng.LoadCityList(name, new OnListLoaded(DataLoaded));
		// Starts the wall-clock reference for the wait animation.
		start_time = System.DateTime.Now.Ticks;
	}

	private void DataLoaded(List<CityInfo> cities)
	{
		_foundCities = cities;
		showSearchIcon = false;
	}
	
	public static void ShowForm()
	{
		Loger.AddToLog("Show Search Form");
		_instance.showForm = true;
		_instance.mouse.enabled = _instance.showForm;
		// Pauses scaled time while the form is open; HideForm sets it back to 1.
		Time.timeScale = 0;
	}
	
	private void HideForm()
	{
		Loger.AddToLog("Hide Search Form");
		showForm = false;
		mouse.enabled = showForm;
		Time.timeScale = 1;
	}
	
	private void Update()
	{
		if(showSearchIcon)
		{
			// Wall-clock ticks are used because Time.timeScale is 0 while the form is open.
			// Dividing by 10,000,000 ticks per second gives seconds.
			float d = System.DateTime.Now.Ticks - start_time;
			time+=d/10000000;
			start_time = System.DateTime.Now.Ticks;

			if(time > delta)
			{
				time -= delta;
				// Steps across four columns, then down three rows, wrapping after the twelfth
				// frame.
				waitX++;
				if(waitX > 3)
				{
					waitX = 0;
					waitY++;
					if(waitY > 2)
					{
						waitY = 0;
					}
				}
				// For example, frame column 2 and row 1 give texture offsets 0.5 and 0.333.
				wait_rect.x = wait_rect.width * waitX;
				wait_rect.y = wait_rect.height * waitY;
			}
		}
	}
		
	private void OnGUI()
	{
		if(showForm)
		{
			GUI.skin = _skin;
			GUI.Box(background,string.Empty);
			
			if (GUI.Button(back_pos,Localizator.GetText(Str.back)))
			{
				HideForm();
			}
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				HideForm();	
			}
			
			cityName = GUI.TextField(name_pos,cityName);
			if (GUI.Button(search_pos,Localizator.GetText(StrMenu.search)))
			{
				StartSearch(cityName);
			}
			
			float dy = name_pos.yMax + dif_h;
			// The location button row is shown only while the weather list has no location entry,
			// and it pushes the results down by one row.
			if(!WeatherMng.ListContainLocation())
			{
				if(Caller.IsLocationDefine())
				{
				if (GUI.Button(new Rect(back_pos.x,dy,back_pos.width,back_pos.height),Localizator.GetText(Str.curent_position)))
				{
					Loger.AddToLog("Trying add weather: Autolocation");
					// The added entry is marked as autolocation and carries a placeholder name
					// until a real location is found.
					WeatherMng.AddWeather(new CityInfo{isAutolocation = true, CityName = "Searching..."});
					HideForm();
				}
				}else{
					if (GUI.Button(new Rect(back_pos.x,dy,back_pos.width,back_pos.height),Localizator.GetText(Str.open_location_settings)))
					{
						Caller.OpenLocationSetting();
					}
				}
				dy+=dif_h + back_pos.height;
			}
			
			// Skipped while a search is running, since StartSearch sets the list to null.
			if(_foundCities != null)
			{
				foreach(CityInfo inf in _foundCities)
				{
					if (GUI.Button(new Rect(back_pos.x,dy,back_pos.width,back_pos.height),inf.CityName + ", " + inf.CountryName))
					{
						Loger.AddToLog("Trying add weather:" + inf.CityName +" / " + inf.CityID);
						WeatherMng.AddWeather(inf);
						HideForm();
					}
					dy+=dif_h + back_pos.height;
				}
			}
			
			if(showSearchIcon)
			{
				GUI.DrawTextureWithTexCoords(wait_pos,waitTex,wait_rect);
			}
		}
	}
}
