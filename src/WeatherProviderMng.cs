/*
 * Runs one provider load at a time on a background thread. Request arguments go into static
 * fields, a new request first stops the running one by aborting its thread, and the worker thread
 * calls the callback.
 */
using System;
using System.Threading;
using UnityEngine;

public static class WeatherProviderMng {

	private static IWeatherProvider _provider = new OpenProvider();

	public static void LoadCityList(String cityName, OnListLoaded loadEvent){
		
		_cityName = cityName;
		_loadEvent = loadEvent;
		if(_th != null){
			StopLoad();
		}
		_th = new Thread (LoadCityList);
		_th.IsBackground = true;
		_th.Start ();
	}
	
	private static string _cityName;
	private static OnListLoaded _loadEvent;
	
	private static void LoadCityList() {
		_provider = new OpenProvider();
		_provider.LoadCityList(_cityName, _loadEvent);
		// Clears the handle so the next request does not try to abort a thread that has finished;
		// a handle that a newer request has set already is kept.
		Interlocked.CompareExchange(ref _th, null, Thread.CurrentThread);
	}
	
	private static Thread _th;
	
	private static CityInfo _info;
	private static OnWeatherLoaded _weatherLoadEvent;
	
	public static void LoadWeatherData(CityInfo info, OnWeatherLoaded loadEvent){
		
		_info = info;
		_weatherLoadEvent = loadEvent;
		if(_th != null){
			StopLoad();
		}
		
		_th = new Thread (LoadWeatherData);
		
		_th.IsBackground = true;
		_th.Start ();
	}
	
	private static void LoadWeatherData() {
		// StopLoad may have cleared _provider, so each run creates its own.
		_provider = new OpenProvider();
		_provider.LoadWeatherData(_info, _weatherLoadEvent);
		Interlocked.CompareExchange(ref _th, null, Thread.CurrentThread);
	}
	
	/// <summary>
	/// Clears the provider and thread handle; any abort failure is ignored.
	/// </summary>
	public static void StopLoad(){
		if (_provider != null) {
			_provider.StopLoad ();
		}
		_provider = null;
		if (_th != null) {			
			try{
				_th.Abort ();
			}catch{
			}
		}
		_th = null;
	}
}
