/*
 * Bridges the weather manager interface to a Java class through Unity's JNI helpers. Each public
 * method forwards to a static method of that class, and the read methods copy the returned Java
 * objects into C# WeatherList, WeatherData, WeatherDay and WeatherCard instances. The constructor
 * binds the class and then calls SetupParams, so the settings reach the Java side before any other
 * call. GetWeather drives the parsing: it reads the city and status fields itself, then hands the
 * current conditions and five day objects to parseWeatherDay and parseWeatherCard, which use
 * parseDateTime for timestamps. Exceptions during parsing are caught and come back as null
 * results.
 */
using UnityEngine;

public class AndroidWeatherMng : IWeatherMng
{
	/// <summary>
	/// Handle to the Java manager class; all of the work is done by its static methods.
	/// </summary>
	private AndroidJavaClass _mngClass;
	
	public AndroidWeatherMng ()
	{
		Debug.Log("AndroidWeatherMng created");
		_mngClass=new AndroidJavaClass("com.jalnovex.animatedweather.WeatherMng");
		// SetupParams runs right away, so the Java side has the current settings before any
		// weather is added or read.
		SetupParams();
	}
	
	public void SetupParams()
	{
		int updatePeriod=1;
		// Setting indexes 0 to 4 map to 1, 3, 6, 12 or 24 hours; any other index keeps the default
		// of 1.
		switch (SettingsMng.instance().getInt(IntValue.UpdatePeriod))
		{
			case 0:updatePeriod=1;break;
			case 1:updatePeriod=3;break;
			case 2:updatePeriod=6;break;
			case 3:updatePeriod=12;break;
			case 4:updatePeriod=24;break;
		}

		// The period is converted to minutes, so index 2 gives 6 * 60 = 360.
		updatePeriod*=60;
		
		int temperatureUnit =SettingsMng.instance().getInt(IntValue.TemperatureUnit);
		// The 24-hour flag is sent as an int: 1 for 24-hour format, 0 otherwise.
		int format = 0;
		if(SettingsMng.instance().getBool(BoolValue.Is24HourFormat))
		{
			format=1;	
		}
	
		Debug.Log("min="+updatePeriod+" F="+temperatureUnit+" 24="+format);
	
		_mngClass.CallStatic("SetupParams",updatePeriod,temperatureUnit,format);	
	}
	
	public int AddWeather(CityInfo inf)
	{
		Debug.Log("Add weather: "+inf.CityName);
		// The autolocation flag crosses as 1 or 0, and the returned int is the id that the other
		// methods take.
		int res = _mngClass.CallStatic<int>("AddWeather",inf.CityName,inf.CityID,inf.isAutolocation?1:0);
		
		Debug.Log("Weather ID: "+res);
		return res;
	}
	
	public void RemoveWeather(int weatherId)
	{
		Debug.Log("RemoveWeather: "+weatherId);
		_mngClass.CallStatic("RemoveWeather",weatherId);
	}
	
	public WeatherList GetWeatherList()
	{
		Debug.Log("GetWeatherList");
		AndroidJavaObject lst = _mngClass.CallStatic<AndroidJavaObject>("GetWeatherList");
		WeatherList res = new WeatherList();
		// A null Java list and an empty one both yield an empty WeatherList, so callers never get
		// null here.
		if(lst==null)
		{
			return res;
		}
		int count = lst.Call<int>("GetListCount");
		if(count==0)
		{
			return res;
		}
		
		for(int i=0;i<count;i++)
		{
			// Each element is read by index through three separate calls, and autolocation is true
			// only for the value 1.
			res.AddItem(lst.Call<int>("GetElementId",i),lst.Call<string>("GetElementName",i),lst.Call<int>("GetIsAutolocation",i)==1);
		}
		Debug.Log("List count:"+res.GetListCount());
		return res;
	}
	
	public WeatherData GetWeather(int weatherId)
	{
		Debug.Log("GetWeather: "+weatherId);
		AndroidJavaObject a_weather = _mngClass.CallStatic<AndroidJavaObject>("GetWeather",weatherId);
		
		
		if(a_weather==null)
		{
			Debug.Log("a_weather is null");
			return null;	
		}
		// A wrapper whose raw reference is zero means the Java method returned null, so it is
		// treated like a missing object.
		if(a_weather.GetRawObject()==System.IntPtr.Zero)
		{
			Debug.Log("a_weather is null");
			return null;	
		}
		WeatherData res = new WeatherData();
		try
		{
			res._timeOfUpdate=parseDateTime(a_weather.Get<AndroidJavaObject>("_timeOfUpdate"));
			Debug.Log("Update time: "+res._timeOfUpdate);
			AndroidJavaObject a_cityInfo = a_weather.Get<AndroidJavaObject>("_cityInfo");
			CityInfo cInfo = new CityInfo();
			
			cInfo.CityName=a_cityInfo.Get<string>("CityName");
			cInfo.CityID=a_cityInfo.Get<string>("CityID");
			cInfo.AdvancedInfo=a_cityInfo.Get<string>("AdvancedInfo");
			cInfo.CountryName=a_cityInfo.Get<string>("CountryName");
			cInfo.UTC=a_cityInfo.Get<float>("UTC");
			cInfo.latitude=a_cityInfo.Get<float>("latitude");
			cInfo.longitude=a_cityInfo.Get<float>("longitude");
			// isAutolocation is read as a Java object and compared through its toString text with
			// "true".
			cInfo.isAutolocation= a_cityInfo.Get<AndroidJavaObject>("isAutolocation").Call<string>("toString")=="true";
			res._cityInfo = cInfo;
			
			
			Debug.Log("CityInfo: "+cInfo.CityName+" / "+
									cInfo.CityID+" / "+
									cInfo.AdvancedInfo+" / "+
									cInfo.CountryName+" / "+
									cInfo.UTC+" / "+
									cInfo.latitude+" / "+
									cInfo.longitude+" / "+
									cInfo.isAutolocation);
			
			// isLoading is an int method on the Java side, where 1 means the data is still
			// loading.
			res.setIsLoading(a_weather.Call<int>("isLoading")==1);
			Debug.Log("IsLoading: "+res.isLoading());
			res.weather_id = a_weather.Get<int>("weather_id");
			Debug.Log("WeatherId: "+res.weather_id);
			
			AndroidJavaObject a_currentConditions = a_weather.Get<AndroidJavaObject>("_currentConditions");
			
			res._currentConditions=parseWeatherCard(a_currentConditions);
			
			if(res._currentConditions==null)
			{
				Debug.Log("CurrentConditions is null");
			}
			else
			{
				Debug.Log("CurrentConditions: "+res._currentConditions.dateOfCard+" "+res._currentConditions.temperche);
			}
			
			// Exactly five days are requested, and setDay is called for each one, including days
			// that came back null.
			for(int i=0;i<5;i++)
			{
				AndroidJavaObject a_day = a_weather.Call<AndroidJavaObject>("getDay",i);	
				Debug.Log("Day "+i+" is parsing");
				WeatherDay day = parseWeatherDay(a_day);
				if(day==null)
				{
					Debug.Log("Day "+i+" is null");	
				}
				else
				{
					if(day.morning!=null)
					{
						Debug.Log("Day "+i+" morning:"+day.morning.dateOfCard+" "+day.morning.temperche);
					}
					if(day.day!=null)
					{
						Debug.Log("Day "+i+" day:"+day.day.dateOfCard+" "+day.day.temperche);
					}
					if(day.evening!=null)
					{
						Debug.Log("Day "+i+" evening:"+day.evening.dateOfCard+" "+day.evening.temperche);
					}	
					if(day.night != null)
					{
						Debug.Log("Day "+i+" night:"+day.night.dateOfCard+" "+day.night.temperche);
					}	
				}
				res.setDay(day);
			}
			
			if(res==null)
			{
				Debug.Log("Weather is null");
			}
			else
			{
				Debug.Log("Getting weather");
			}	
			
			return res;
		}
		catch(System.Exception ex)
		{
			
		}
		// Any exception while reading fields ends up here, so a partly read weather object is
		// discarded and null is returned.
		Debug.Log("a_weather has some problem");
		return null;
	}
	
	/// <summary>
	/// Returns null for a missing day or on any exception. A missing or rejected part only leaves
	/// that part null, because parseWeatherCard returns null instead of throwing.
	/// </summary>
	private WeatherDay parseWeatherDay(AndroidJavaObject a_day)
	{
		if(a_day==null)
		{
			return null;	
		}
		if(a_day.GetRawObject()==System.IntPtr.Zero)
		{
			return null;	
		}
		
		
		try
		{
			Debug.Log("Parse day");
			WeatherDay day = new WeatherDay();
			day.date = parseDateTime(a_day.Get<AndroidJavaObject>("date_of_day"));
			day.sunset = a_day.Get<string>("sunset");
			day.sunrise  = a_day.Get<string>("sunrise");
		
		 Debug.Log("Parse day part 0");
			AndroidJavaObject morning = a_day.Get<AndroidJavaObject>("morning");
			day.morning = parseWeatherCard(morning);
		
		Debug.Log("Parse day part 1");
			day.day = parseWeatherCard(a_day.Get<AndroidJavaObject>("day"));
		Debug.Log("Parse day part 2");
			day.evening = parseWeatherCard(a_day.Get<AndroidJavaObject>("evening"));
		Debug.Log("Parse day part 3");
			day.night= parseWeatherCard(a_day.Get<AndroidJavaObject>("night"));
			
			Debug.Log("Parse day parts finish");
			return day;
		}
		catch(System.Exception ex)
		{
			
		}
		
		return null;
	}
	
	/// <summary>
	/// Any missing or bad value becomes DateTime(0), year 1, which parseWeatherCard later rejects.
	/// </summary>
	private System.DateTime parseDateTime(AndroidJavaObject a_time)
	{
		try
		{
			if(a_time==null)
			{
				return new System.DateTime(0);	
			}
			if(a_time.GetRawObject()==System.IntPtr.Zero)
			{
				return new System.DateTime(0);	
			}
				
			
			// The offsets turn a 1900-based year and a 0-based month into the values DateTime
			// expects; for example, a raw month of 11 becomes 12.
			int year = a_time.Call<int>("getYear")+1900;
			int month  =a_time.Call<int>("getMonth")+1;
			int date = a_time.Call<int>("getDate");
			int hour = a_time.Call<int>("getHours");
			int min = a_time.Call<int>("getMinutes");
			
			// An invalid combination makes the DateTime constructor throw, which is caught and
			// also falls through to DateTime(0).
			return new System.DateTime(year,month,date,hour,min,0);
		}
		catch(System.Exception ex)
		{
		}
		return new System.DateTime(0);
	}
		
	private WeatherCard parseWeatherCard(AndroidJavaObject a_card)
	{
		// The thread is attached to the Java VM and a local reference frame is pushed. The finally
		// block pops that frame on every return path, which frees the local references created
		// while reading the card.
		AndroidJNI.AttachCurrentThread();			
		AndroidJNI.PushLocalFrame(0);
		try
		{
			if(a_card==null)
			{
				return null;	
			}
			if(a_card.GetRawObject()==System.IntPtr.Zero)
			{
				return null;	
			}
			
			WeatherCard res = new WeatherCard();
			
			
			
			res.dateOfCard = parseDateTime(a_card.Get<AndroidJavaObject>("dateOfCard"));
			
			Debug.Log("Card time:"+res.dateOfCard);
			// Any date before 2012 discards the whole card.
			if(res.dateOfCard.Year<2012)
			{
				return null;
			}

			res.temperche = a_card.Get<int>("temperche");
			Debug.Log("t:"+res.temperche);
			// Temperatures outside the range -200 to 200 also discard the card.
			if(res.temperche<-200 || res.temperche>200)
			{
				return null;
			}
			
			res.humidity = a_card.Get<int>("humidity");
			res.uvIndex = a_card.Get<int>("uvIndex");
			res.moonSpace = a_card.Get<int>("moonSpace");
			Debug.Log("h/u/m:"+res.humidity+"/"+res.uvIndex+"/"+res.moonSpace);
			res.pressure= a_card.Get<float>("pressure");
			res.windStrong = a_card.Get<float>("windStrong");
			res.windGusts = a_card.Get<float>("windGusts");
			Debug.Log("p/w/w:"+res.pressure+"/"+res.windStrong+"/"+res.windGusts);
			
			res.isDay = a_card.Get<AndroidJavaObject>("isDay").Call<string>("toString")=="true";
			res.isFog = a_card.Get<AndroidJavaObject>("isFog").Call<string>("toString")=="true";
			res.isSuny = a_card.Get<AndroidJavaObject>("isSuny").Call<string>("toString")=="true";
			res.isLighting = a_card.Get<AndroidJavaObject>("isLighting").Call<string>("toString")=="true";
			Debug.Log("d/f/s/l:"+res.isDay+"/"+res.isFog+"/"+res.isSuny+"/"+res.isLighting);
			res.description = a_card.Get<string>("description");
			res.windDirection = a_card.Get<string>("windDirection");
			Debug.Log("d/w:"+res.description+"/"+res.windDirection);
			
			string a_dayPeriod = a_card.Get<AndroidJavaObject>("dayPeriod").Call<string>("toString");
			// The checks run in order, and a later match overwrites an earlier one; if nothing
			// matches, dayPeriod keeps its default.
			if(a_dayPeriod.Contains("Morning"))
			{
				res.dayPeriod = DayTime.Morning;	
			}
			if(a_dayPeriod.Contains("Day"))
			{
				res.dayPeriod = DayTime.Day;	
			}
			if(a_dayPeriod.Contains("Evening"))
			{
				res.dayPeriod = DayTime.Evening;	
			}
			if(a_dayPeriod.Contains("Night"))
			{
				res.dayPeriod = DayTime.Night;	
			}
			
			string a_cloudType = a_card.Get<AndroidJavaObject>("cloudType").Call<string>("toString");
			// Clouds use the same substring matching, so text containing both "light" and "storm"
			// ends up as storm.
			if(a_cloudType.Contains("no_cloud"))
			{
				res.cloudType = CloudType.no_cloud;	
			}
			if(a_cloudType.Contains("light"))
			{
				res.cloudType = CloudType.light;	
			}
			if(a_cloudType.Contains("medium"))
			{
				res.cloudType = CloudType.medium;
			}
			if(a_cloudType.Contains("storm"))
			{
				res.cloudType = CloudType.storm;	
			}
			
			string a_precipitationType = a_card.Get<AndroidJavaObject>("precipitationType").Call<string>("toString");
			// Unmatched text leaves the default value. None of the listed names contains another,
			// so each name matches only its own check.
			if(a_precipitationType.Contains("rain_low"))
			{
				res.precipitationType = PrecipitationType.rain_low;	
			}
			if(a_precipitationType.Contains("rain_medium"))
			{
				res.precipitationType = PrecipitationType.rain_medium;	
			}
			if(a_precipitationType.Contains("rain_high"))
			{
				res.precipitationType = PrecipitationType.rain_high;	
			}
			if(a_precipitationType.Contains("snow_and_rain"))
			{
				res.precipitationType = PrecipitationType.snow_and_rain;	
			}
			if(a_precipitationType.Contains("snow_low"))
			{
				res.precipitationType = PrecipitationType.snow_low;	
			}
			if(a_precipitationType.Contains("snow_high"))
			{
				res.precipitationType = PrecipitationType.snow_high;	
			}
			
			Debug.Log("d/c/p:"+res.dayPeriod+"/"+res.cloudType+"/"+res.precipitationType);
			return res;
		}
		catch(System.Exception ex)
		{
			
		}
		finally
		{
			AndroidJNI.PopLocalFrame(System.IntPtr.Zero);
		}
		// Reached only after an exception, and by then the frame has already been popped in
		// finally.
		Debug.LogWarning("ParseWeatherData has some exception");
		return null;
	}
	
	public void UpdateWeather(int weatherId)
	{	
		Debug.Log("UpdateWeather: "+weatherId);
		_mngClass.CallStatic("UpdateWeather",weatherId);
	}
	
	public bool IsWeatherChanged(int weatherId)
	{
		// The Java side answers 1 for changed, and only a change is logged.
		bool res =_mngClass.CallStatic<int>("IsWeatherChanged",weatherId)==1;
		if(res)
		{
			Debug.Log("IsWeatherChanged: "+weatherId);
		}
		return res;
	}
}
