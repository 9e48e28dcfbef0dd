/*
 * Implements the weather manager interface on a static list of WeatherData loaded lazily from
 * saved data, with no native layer involved.
 */
using UnityEngine;


public class StandartWeatherMng : IWeatherMng
{
	public StandartWeatherMng ()
	{
	}
	
	private static System.Collections.Generic.List<WeatherData> _list=null;
	
	private static System.Collections.Generic.List<WeatherData> lst
	{
		get{
			// On first access, loads every id from 0 up to the stored MaxId and skips any id for
			// which Load returns null.
			if(_list==null)
			{
				_list=new System.Collections.Generic.List<WeatherData>();
				
						 
				int max_id = SettingsMng.instance().getInt(IntValue.MaxId);
				
				for(int i=0;i<=max_id;i++)
				{	
					WeatherData data = WeatherData.Load(i);
					if(data!=null)
					{
						_list.Add(data);
					}
				}
			}	
			return _list;
		}
	}
	
	public int AddWeather(CityInfo inf)
	{
		// Returns an existing entry instead of adding a duplicate: any autolocation entry when the
		// new one is autolocation, or an entry with the same CityID.
		foreach(var p in lst)
		{
			if(p._cityInfo.isAutolocation && inf.isAutolocation)
			{
				 Loger.AddToLog("Autolocation already exist");
				return p.weather_id;
			}
			
			if(p._cityInfo.CityID == inf.CityID)
			{
					Loger.AddToLog("Weather already exist");
				return p.weather_id;
			}
		}
		
		// The new id is MaxId + 1, and MaxId is stored right away, so the lazy loader's range
		// includes the new id.
		int id = SettingsMng.instance().getInt(IntValue.MaxId);
		id++;
		SettingsMng.instance().setInt(IntValue.MaxId, id);
		
		Loger.AddToLog("Crate new weather data");
		WeatherData newData = new WeatherData(inf);
		newData.weather_id = id;
		
		Loger.AddToLog("Save new weather data");
		MainThreadWorker.SaveData(newData);
		
		Loger.AddToLog("Add to list new weather data");
		lst.Add(newData);
		Loger.AddToLog("New weather data is setup");
	
		return newData.weather_id;
	}
	
	public WeatherList GetWeatherList ()
	{
		WeatherList res = new WeatherList();
		
		foreach(var p in lst)
		{
			res.AddItem(p.weather_id,p._cityInfo.CityName,p._cityInfo.isAutolocation);
		}
		
		return res;
	}
	
	public WeatherData  GetWeather (int weatherId)
	{
		foreach(var p in lst)
		{
			if(p.weather_id == weatherId)
			{
				return p;
			}
		}
		
		return null;
	}
	
	public void UpdateWeather (int weatherId)
	{
		WeatherData dat = GetWeather(weatherId);		
		if(dat!=null)
		{
			dat.UpdateWeather();
		}
	}
	
	public void SetUpdPeriod( int min_betwin_upd)
	{
	}
	
	public void RemoveWeather (int weatherId)
	{
		WeatherData forRemove = null;
		// The loop keeps the last match, which is removed both through its own Remove and from the
		// list.
		foreach(var p in lst)
		{
			if(p.weather_id == weatherId)
			{
				forRemove  = p;
			}
		}
		if(forRemove!=null)
		{
			forRemove.Remove();
			lst.Remove(forRemove);
		}
	}
	
	public bool IsWeatherChanged (int weatherId)
	{
		return false;
	}
	
	public void SetupParams()
	{
	}
}
