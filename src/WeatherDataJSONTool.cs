/*
 * Converts weather data, locations and app settings to and from JSONObject trees. The writers nest
 * location, days and cards, and store numbers, enums and booleans as their ToString text and dates
 * in TIME_FORMAT. The readers reverse this with casts, Parse and ParseExact. Their failure
 * handling differs: a bad location or card is logged and comes back null, a bad settings object
 * makes the whole settings parse return null, and errors in the weather data or day readers reach
 * the caller.
 */
using System.Collections.Generic;
using System;
using System.Globalization;


public class WeatherDataJSONTool{
	
	/// <summary>
	/// Day, month, four-digit year, then 24-hour hours and minutes. Seconds are not written, so
	/// every date that goes through this format loses them.
	/// </summary>
	public const string TIME_FORMAT = "dd MM yyyy HH:mm";
	
	/// <summary>
	/// Days go into "weatherdays" in list order. ParseJSONToWeatherData reads them back in the same
	/// order.
	/// </summary>
	public static JSONObject WeatherDataToJSON(WeatherData weatherData){
		JSONObject weatherDataJSON = new JSONObject();
		
		weatherDataJSON.put("location", LocationDataToJSON(weatherData.LocationData));
		weatherDataJSON.put("updatetime", weatherData.UpdateTime.ToString(TIME_FORMAT));
		JSONArray weatherDaysJsonArray = new JSONArray();
		foreach (WeatherDay weatherDay in weatherData.WeatherDaysList) {
			weatherDaysJsonArray.put (WeatherDayToJSON (weatherDay));
		}
		weatherDataJSON.put ("weatherdays", weatherDaysJsonArray);
		return weatherDataJSON;
	}
	public static JSONObject LocationDataToJSON(LocationData info){
		JSONObject locationDataJSON = new JSONObject();
		locationDataJSON.put("name",info.Name);
		locationDataJSON.put("country",info.Country);
		// Numbers are written with the current culture's ToString and read back with float.Parse,
		// which also uses the current culture. A file read under a culture with a different
		// decimal separator can fail to parse.
		locationDataJSON.put("latitude",info.Latitude.ToString());
		locationDataJSON.put("longitude",info.Longitude.ToString());
		locationDataJSON.put("utc",info.UTC.ToString());
		return locationDataJSON;
	}
	private static JSONObject WeatherDayToJSON(WeatherDay weatherDay){
		JSONObject weatherDayData = new JSONObject ();
		weatherDayData.put ("date", weatherDay.DayDate.ToString(TIME_FORMAT));
		weatherDayData.put ("sunrise", weatherDay.SunriseTime);
		weatherDayData.put ("sunset", weatherDay.SunsetTime);
		JSONArray weatherCardsJsonArray = new JSONArray ();
		foreach (WeatherCard weatherCard in weatherDay.WeatherCardsList) {
				JSONObject weatherCardJSON = WeatherCardToJSON(weatherCard);
				weatherCardsJsonArray.put(weatherCardJSON);
		}
		weatherDayData.put ("weathercards", weatherCardsJsonArray);
		return weatherDayData;
	}
	/// <summary>
	/// The JSON keys are fixed by ParseWeatherCardFromJSON, which looks up the same names.
	/// WindSpeed is stored under "windstrong".
	/// </summary>
	private static JSONObject WeatherCardToJSON(WeatherCard weatherCard){
		JSONObject weatherCardJSON = new JSONObject ();
		weatherCardJSON.put ("date", weatherCard.Date.ToString(TIME_FORMAT));
		weatherCardJSON.put ("daytime", weatherCard.DayTime.ToString ());
		weatherCardJSON.put ("humidity", weatherCard.Humidity.ToString ());
		weatherCardJSON.put ("pressure", weatherCard.Pressure.ToString ());
		weatherCardJSON.put ("temperature", weatherCard.Temperature.ToString ());
		weatherCardJSON.put ("winddirection", weatherCard.WindDirection);
		weatherCardJSON.put ("windstrong", weatherCard.WindSpeed.ToString ());
		weatherCardJSON.put ("windgusts", weatherCard.WindGusts.ToString ());
		weatherCardJSON.put ("description", weatherCard.Description);
		weatherCardJSON.put ("cloudtype", weatherCard.CloudType.ToString ());
		weatherCardJSON.put ("precipitation", weatherCard.PrecipitationType.ToString ());
		// A bool's ToString gives "True" or "False", and bool.Parse on the reading side accepts
		// these.
		weatherCardJSON.put ("islighting", weatherCard.IsLighting.ToString ());
		return weatherCardJSON;
	}

	/// <summary>
	/// Favourite and last locations are written in list order. The "CurrentLocationData" key is
	/// left out when there is no current location.
	/// </summary>
	public static JSONObject LocationSettingsDataToJSON(LocationSettingsData data){
		JSONObject locationSettingsData = new JSONObject ();
		JSONArray favouriteLocationsJsonArray = new JSONArray ();
		JSONArray lastLocationsJsonArray = new JSONArray ();
		foreach (LocationData locationData in data.FavouriteLocations) {
			favouriteLocationsJsonArray.put (LocationDataToJSON (locationData));
		}
		foreach (LocationData locationData in data.LastLocations) {
			lastLocationsJsonArray.put (LocationDataToJSON (locationData));
		}
		if (data.CurrentLocation != null) {
			locationSettingsData.put ("CurrentLocationData", LocationDataToJSON (data.CurrentLocation));
		}
		locationSettingsData.put ("FavouriteLocations", favouriteLocationsJsonArray);
		locationSettingsData.put ("LastLocations", lastLocationsJsonArray);
		return locationSettingsData;
	}


	
	/// <summary>
	/// Nothing here is caught, so a missing key, wrong type or update time that does not match
	/// TIME_FORMAT throws to the caller. A bad location does not throw: it comes back null and is
	/// passed into WeatherData as is.
	/// </summary>
	public static WeatherData ParseJSONToWeatherData(JSONObject jsonObject){
		string updateTimeStr = (string)jsonObject.get ("updatetime");
		// ParseExact with the invariant culture accepts only text in exactly TIME_FORMAT, as
		// written by WeatherDataToJSON.
		DateTime updateTime = DateTime.ParseExact (updateTimeStr, TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
	
		List<WeatherDay> weatherDaysList = new List<WeatherDay> ();
		JSONArray weatherDaysJsonArray = (JSONArray)jsonObject.get ("weatherdays");
		for (int i = 0; i < weatherDaysJsonArray.Count(); i++) {
			object weatherDayJSON = weatherDaysJsonArray.get (i);
			JSONObject weatherDayJSONObject = (JSONObject)weatherDayJSON;
			WeatherDay day = ParseWeatherDayFromJSON (weatherDayJSONObject);
			weatherDaysList.Add (day);
		}
		
		LocationData locationData = ParseLocationDataFromJSON ((JSONObject)jsonObject.get ("location"));
		return new WeatherData(updateTime,locationData, weatherDaysList);
	}
	/// <summary>
	/// Returns null instead of throwing when any key is missing or a number fails to parse. Callers
	/// decide whether to drop that entry.
	/// </summary>
	public static LocationData ParseLocationDataFromJSON(JSONObject jsonObject){
		LocationData locationInfo = null;
		try{
			
			string name = (string)jsonObject.get ("name");
			string country = (string)jsonObject.get ("country");

			// Any parse failure is logged and the whole location comes back as null; the lists
			// below leave such entries out.
			float latitude = float.Parse ((string)jsonObject.get ("latitude"));
			float longitude = float.Parse ((string)jsonObject.get ("longitude"));
			float utc = float.Parse ((string)jsonObject.get ("utc"));
			locationInfo = new LocationData {
				Name = name,
				Country = country,
				Latitude = latitude,
				Longitude = longitude,
				UTC = utc
			};
		}
		catch(Exception e){
			LogCollector.LogException(e);
		}
		return locationInfo;
	}
	/// <summary>
	/// A bad card is dropped, but a day date that does not match TIME_FORMAT throws from here.
	/// </summary>
	private static WeatherDay ParseWeatherDayFromJSON(JSONObject jsonObject){
		WeatherDay weatherDay = new WeatherDay();
		string dayDateStr = (string)jsonObject.get ("date");
		string sunrise = (string)jsonObject.get ("sunrise");
		string sunset = (string)jsonObject.get ("sunset");
		JSONArray weatherCardsJsonArray = (JSONArray)jsonObject.get ("weathercards");
		List<WeatherCard> weatherCardList = new List<WeatherCard> ();
		for (int i = 0; i < weatherCardsJsonArray.Count(); i++) {
			object weatherCardJSON = weatherCardsJsonArray.get (i);
			JSONObject weatherCardJSONObject = (JSONObject)weatherCardJSON;
			// The card parser swallows its errors and gives null, which is left out.
			WeatherCard card = ParseWeatherCardFromJSON(weatherCardJSONObject);
			if (card != null)
				weatherCardList.Add (card);
		}
		weatherDay.WeatherCardsList = weatherCardList;

		// The date is parsed only after the card list is built. A bad date therefore still throws,
		// even after the card loop has finished.
		weatherDay.DayDate = DateTime.ParseExact (dayDateStr, TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
		weatherDay.SunriseTime = sunrise;
		weatherDay.SunsetTime = sunset;
		return weatherDay;
	}
	/// <summary>
	/// Every field is required: one missing key, non-integer humidity or temperature, or unknown
	/// enum name turns the whole card into null. Enum.Parse here is case-sensitive.
	/// </summary>
	private static WeatherCard ParseWeatherCardFromJSON(JSONObject jsonObject){
		try{
		WeatherCard weatherCard = new WeatherCard();
		string dateStr = (string)jsonObject.get ("date");
		DateTime date = DateTime.ParseExact (dateStr, TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
		DayTime dayTime = (DayTime)Enum.Parse(typeof(DayTime), (string)jsonObject.get ("daytime"));
		int humidity = int.Parse((string)jsonObject.get ("humidity"));
		float pressure = float.Parse((string)jsonObject.get ("pressure"));
		int temperature = int.Parse((string)jsonObject.get ("temperature"));
		string windDirection = (string)jsonObject.get ("winddirection");
		float windSpeed = float.Parse((string)jsonObject.get ("windstrong"));
		float windGusts = float.Parse((string)jsonObject.get ("windgusts"));
		string description = (string)jsonObject.get ("description");
		CloudType cloudType = (CloudType)Enum.Parse(typeof(CloudType), (string)jsonObject.get ("cloudtype"));
		PrecipitationType precipitation = (PrecipitationType)Enum.Parse(typeof(PrecipitationType), (string)jsonObject.get ("precipitation"));
		bool islighting = bool.Parse((string)jsonObject.get ("islighting"));

		weatherCard.Date = date;
		weatherCard.DayTime = dayTime;
		weatherCard.Temperature = temperature;
		weatherCard.Pressure = pressure;
		weatherCard.Humidity = humidity;
		weatherCard.WindDirection = windDirection;
		weatherCard.WindSpeed = windSpeed;
		weatherCard.WindGusts = windGusts;
		weatherCard.Description = description;
		weatherCard.CloudType = cloudType;
		weatherCard.PrecipitationType = precipitation;
		weatherCard.IsLighting = islighting;
		return weatherCard;
		}catch(Exception e){
			LogCollector.LogException(e);
			return null;
		}
	}
	

	/// <summary>
	/// Both lists keep their JSON order without the entries that failed to parse. Duplicate
	/// locations are kept.
	/// </summary>
	public static LocationSettingsData LocationSettingsDataFromJSON(JSONObject jsonObject){
		JSONObject currentLocationData = (JSONObject)jsonObject.get ("CurrentLocationData");
		JSONArray favouriteLocationsJSONArray = (JSONArray)jsonObject.get ("FavouriteLocations");
		JSONArray lastLocationsJSONArray = (JSONArray)jsonObject.get ("LastLocations");
		
		List<LocationData> favouriteLocationsList = new List<LocationData>();
		List<LocationData> lastLocationsList = new List<LocationData>();
		for (int i = 0; i < favouriteLocationsJSONArray.length(); i++) {
			JSONObject locationDataJson  = (JSONObject)favouriteLocationsJSONArray.get (i);
			LocationData locationData = ParseLocationDataFromJSON(locationDataJson);
			if (locationData != null)
				favouriteLocationsList.Add(locationData);
		}
		for (int i = 0; i < lastLocationsJSONArray.length(); i++) {
			JSONObject locationDataJson  = (JSONObject)lastLocationsJSONArray.get (i);
			LocationData locationData = ParseLocationDataFromJSON(locationDataJson);
			if (locationData != null)
				lastLocationsList.Add(locationData);
		}
		// The current location may come back null, because ParseLocationDataFromJSON returns null
		// on any failure.
		LocationData current = ParseLocationDataFromJSON (currentLocationData);
		return new LocationSettingsData (){
			CurrentLocation = current,
			LastLocations = lastLocationsList, 
			FavouriteLocations = favouriteLocationsList
		};
	}

	/// <summary>
	/// Units are stored as enum names, the layout by its name and the background and user id as
	/// stored. Any exception is logged and gives null instead of a partial object.
	/// </summary>
	public static JSONObject ParseSettingsDataToJSON(SettingsData data){
		try{
			JSONObject jsonObject = new JSONObject();
			jsonObject.put("SpeedUnit", 	data.SpeedUnit.ToString());
			jsonObject.put("PressureUnit", 	data.PressureUnit.ToString());
			jsonObject.put("TemperatureUnit",data.TemperatureUnit.ToString());
			jsonObject.put("LocationSettings",LocationSettingsDataToJSON(data.LocationSettingsData));
			// Only the layout's name is saved; ParseJSONToSettingsObject reloads the layout
			// through ResourcesManager.LoadUILayout with this name.
			jsonObject.put("UILayout",data.UILayout.name);
			jsonObject.put("Background",data.Background);
			jsonObject.put("UserID",data.UserID);
			return jsonObject;
		}catch(Exception e){
			LogCollector.LogException(e);
			return null;
		}
	}
	/// <summary>
	/// All three units are required, and a missing or unknown unit makes the whole result null.
	/// Location settings, layout, background and user id are optional: each is read only when its
	/// key gives a non-null value.
	/// </summary>
	public static SettingsData ParseJSONToSettingsObject(JSONObject jsonObject){
		try{
			string speedUnitString = (string)jsonObject.get("SpeedUnit");
			string pressureUnitString = (string)jsonObject.get("PressureUnit");
			string temperatureUnitString = (string)jsonObject.get ("TemperatureUnit");
			SpeedUnit speedUnit = (SpeedUnit)Enum.Parse(typeof(SpeedUnit),speedUnitString);
			PressureUnit pressureUnit = (PressureUnit)Enum.Parse(typeof(PressureUnit),pressureUnitString);
			TemperatureUnit temperatureUnit = (TemperatureUnit)Enum.Parse (typeof(TemperatureUnit), temperatureUnitString);
			SettingsData settingsData = new SettingsData ();
			if (jsonObject.get ("LocationSettings") != null) {
				JSONObject locationSettingsData = (JSONObject)jsonObject.get ("LocationSettings");
				settingsData.SetLocationSettings (LocationSettingsDataFromJSON (locationSettingsData));
			}
			if (jsonObject.get ("UILayout") != null) {
				settingsData.SetUILayout (ResourcesManager.LoadUILayout (jsonObject.get ("UILayout") as string));
			}
			if (jsonObject.get ("Background") != null) {
				settingsData.SetBackground ((string)jsonObject.get ("Background"));
			}
			if (jsonObject.get ("UserID") != null) {
				settingsData.SetUserID ((string)jsonObject.get ("UserID"));
			}
			// The units are set after the optional setters have run on the new object.
			settingsData.SpeedUnit = speedUnit;
			settingsData.PressureUnit = pressureUnit;
			settingsData.TemperatureUnit = temperatureUnit;
			return settingsData;
		}catch(Exception e){
			LogCollector.LogException(e);

			return null;
		}
	}

}
