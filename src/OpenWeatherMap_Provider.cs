/*
 * Fetches city search results and five-day forecasts from the OpenWeatherMap XML API as Unity
 * coroutines. Replies are parsed into LocationData and WeatherData and handed to the caller's
 * callback with a success flag. Each request yields on a WWW download and then parses the reply; a
 * failed load or parse ends with the callback getting false and null. The forecast path groups
 * entries into five WeatherDay objects, then fills missing day parts first from the forecast
 * WeatherManager currently holds and then from the next day's cards. Analytics events and
 * LogCollector messages record each outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using UnityEngine;
using Analytics;
using System.Linq;

public class OpenWeatherMap_Provider : BaseWeatherProvider
{
    public override IEnumerator GetFindCityListByString(string LocationName, CityListCallback callback)
    {
        List<LocationData> locationList = new List<LocationData>();
        var doc = new XmlDocument();
        // The API key depends on the license: the Pro license selects one key and any other
        // license type selects the other.
        string dev_id = "&APPID=" + (MonoSingleton<LicenseManager>.Instance.IsPro? "OPENWEATHERMAP_PRO_APPID": "OPENWEATHERMAP_FREE_APPID");
        var parsedLocationName = this.ParseLocationNameForFind(LocationName);
        // The name goes through ParseLocationNameForFind and then URL escaping; results are
        // requested as XML in metric units with English text.
        string url_link  ="http://api.openweathermap.org/data/2.5/find?q=" +Uri.EscapeDataString(parsedLocationName)+ "&units=metric&mode=xml&lang=en" + dev_id;
        var xmlWWW = new WWW(url_link);
        // Suspends the coroutine until the download completes.
        yield return xmlWWW;

        try
        {
            // Only the XML load is guarded here; a reply that is not well-formed XML, such as an
            // HTML error page, goes to the catch.
            doc.LoadXml(xmlWWW.text);
        }
        catch (Exception ex)
        {
            var text = xmlWWW.text;
            // A 504 gateway reply is counted under its own analytics label, while any other
            // unreadable reply logs the raw text and stack trace.
            if (text.Contains("504 Gateway"))
            {
                Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("event",
                    new Dictionary<string, string> { { "City string find", "Failed: 504 Gateway" } });
                Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("FindCityExcption by string " + ex);
            }
            else
            {
                Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("FindCityExcption: by string ",
                    new Dictionary<string, string> { { "Reply", text }, { "StackTrace", Environment.StackTrace } });
                Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("event",
                    new Dictionary<string, string> { { "City string find", "Failed" } });
            }
            // The caller learns of the failure before the exception is logged, and the coroutine
            // ends here.
            callback(false, null);
            LogCollector.LogException(ex);
            yield break;
        }

        // The three tag lists are read in parallel by index, so the i-th country and coord are
        // taken to belong to the i-th city.
        XmlNodeList city = doc.GetElementsByTagName("city");
        XmlNodeList country = doc.GetElementsByTagName("country");
        XmlNodeList coord = doc.GetElementsByTagName("coord");
        for (int i = 0; i < city.Count; i++)
        {
            LocationData info = new LocationData();
            info.Name = city.Item(i).Attributes.GetNamedItem("name").Value;
            // A city with an empty name is skipped, but the shared index still advances, which
            // keeps the three lists aligned.
            if (string.IsNullOrEmpty(info.Name))
                continue;
            info.Country = country.Item(i).FirstChild.Value;
            // The raw country text is replaced by whatever CountryNamer.TryGetData returns for it.
            info.Country = CountryNamer.TryGetData(info.Country);
            // The reply uses '.' as the decimal separator, whatever the device's culture.
            info.Latitude = float.Parse(coord.Item(i).Attributes.GetNamedItem("lat").Value, CultureInfo.InvariantCulture);
            info.Longitude = float.Parse(coord.Item(i).Attributes.GetNamedItem("lon").Value, CultureInfo.InvariantCulture);
            locationList.Add(info);
        }
        LogCollector.LogMessage("CityList by string " + LocationName + " sucessfull loaded");
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("event",
            new Dictionary<string, string> { { "City string find", "Successful" } });

        // True with an empty list is possible when the reply holds no city elements.
        callback(true, locationList);
    }

    /// <summary>
    /// Prepares a search name by upper-casing the first character and turning every space into an
    /// underscore, e.g. "new york" becomes "New_york". It expects at least one character, since the
    /// first is read by index.
    /// </summary>
    private string ParseLocationNameForFind(string locationName)
    {
        var stringBuilder = new StringBuilder();
        var charsLocationName = locationName.ToCharArray().ToList();
        charsLocationName[0] = char.ToUpper(charsLocationName[0]);
        for (int j = 0; j < charsLocationName.Count; j++)
        {
            var currentChar = charsLocationName[j];
            if (currentChar == ' ')
                stringBuilder.Append('_');
            else stringBuilder.Append(currentChar);
        }
        return stringBuilder.ToString();
    }


	public override IEnumerator GetWeatherForecastByCoordinates(float latitude, float longitude ,UnityEngine.Events.UnityAction<bool, WeatherData> resultAction)
	{
		// Coordinates are written with the invariant culture, so the query always uses '.' as the
		// decimal separator.
		string lat = "?lat=" + latitude.ToString(CultureInfo.InvariantCulture);
		string lon = "&lon=" + longitude.ToString(CultureInfo.InvariantCulture);
		string dev_id = "&APPID=" +(MonoSingleton<LicenseManager>.Instance.IsPro  ? "OPENWEATHERMAP_PRO_APPID": "OPENWEATHERMAP_FREE_APPID");
		// Requests up to 45 forecast entries as XML, in metric units with English text.
		string limitOfResults = "&cnt=45";
		string resultType = "&mode=xml";
		string metricSystem = "&units=metric";
		string langType = "&lang=en";
		string url_link = "http://api.openweathermap.org/data/2.5/forecast"+lat+lon+resultType+metricSystem+limitOfResults+langType+dev_id   ;
		var xmlDocument = new XmlDocument();
		var xmlWWW = new WWW(url_link);
		yield return  xmlWWW;
		try	{ xmlDocument.LoadXml(xmlWWW.text); }
		catch (Exception ex)
		{
			resultAction(false, null);
			LogCollector.LogError(xmlWWW.text);
			LogCollector.LogException(ex);
			yield break;
		}

		try
		{
			// вытаскиваем данные прогнозов
			XmlNodeList xmlFourlyForecast = xmlDocument.GetElementsByTagName("time");
			var hourlyForecastList = aWeatherTools.ConvertXmlNodeListToList(xmlFourlyForecast);
			// A null or empty list means the reply had no usable time entries, so the caller gets
			// false.
			if (hourlyForecastList == null || hourlyForecastList.Count == 0)
			{
				LogCollector.LogMessage("Hourly forecast lenght is:" + xmlFourlyForecast.Count);
				resultAction(false, null);
				yield break;
			}

		    LocationData locationData = MonoSingleton<UserSettings>.Instance.LocationData;
            // вытаскиваем данные локации и время локации с сервера
		    XmlNode locationDataXML = xmlDocument.GetElementsByTagName("location")[0];
		    // The location comes entirely from the reply's location element and replaces the value
		    // read from UserSettings.
		    locationData = ParseLocationDataXML(locationDataXML);
		    var utcNow = DateTime.UtcNow;
		    // Offset of the device clock from UTC in hours, e.g. UTC+3 gives 3 and UTC-3:30 gives -3.5.
		    float offsetFromUtc = (float)TimeZoneInfo.Local.GetUtcOffset(utcNow).TotalHours;
		    // The stored offset is the device's, not the forecast location's, and it feeds the
		    // sunrise and sunset calculation below.
		    locationData.UTC = offsetFromUtc;

			WeatherData weatherData = new WeatherData(locationData);

			// Exactly five days are built, and the loops below index into this fixed array.
			WeatherDay[] weatherDays = new WeatherDay[5];
			weatherData.UpdateTime = DateTime.Now;

			var CurrentTime = aWeatherTools.CalculateForecastTime(hourlyForecastList[0], true);
			// Dropping a first entry whose hour is 3, 9, 15 or 21 and then stepping two entries at
			// a time keeps the cards on hours 0, 6, 12 and 18 when entries are three hours apart.
			// For example, 03:00, 06:00, 09:00, 12:00 becomes 06:00, 09:00, 12:00, and the cards
			// taken are 06:00 and 12:00.
			if (CurrentTime.Hour%6 == 3)
			{
				hourlyForecastList.RemoveAt(0);
			}

		    // This cursor into hourlyForecastList carries on across days, so each entry is used by
		    // at most one day.
		    int currentHourlyForecastIndex = 0;
			for (int i = 0; i < weatherDays.Length; i++)
			{
			    weatherDays[i] = new WeatherDay();
				// Ends the day loop once the cursor is past the end of the list.
				if (currentHourlyForecastIndex > hourlyForecastList.Count)
				    break;
                
                //заполняем время восхода и заката
		        SunsetValue sunset =  SunsetSunriceCalculator.Calculate(aWeatherTools.CalculateForecastTime(hourlyForecastList[currentHourlyForecastIndex], false), -locationData.Longitude, locationData.Latitude,locationData.UTC);
		        weatherDays[i].SunsetTime = sunset.sunset;
		        weatherDays[i].SunriseTime = sunset.sunrise;
				// Cards join the current day until one whose DayTime is Evening closes it; the
				// next day starts at the following selected entry.
				while (currentHourlyForecastIndex < hourlyForecastList.Count)
				{
				    WeatherCard weaterCard = ParseNodeToWeatherCard(hourlyForecastList[currentHourlyForecastIndex]);
                    // DayDate ends up as the date of the last card added.
                    weatherDays[i].DayDate = weaterCard.Date;
					weatherDays[i].AddCard(weaterCard);
					currentHourlyForecastIndex+= 2;
					if (weaterCard.DayTime.Equals(DayTime.Evening))
						break;
				}
			}
			// Old cards are merged before clones are pasted, so pasted copies fill only the slots
			// the previous forecast could not.
			TryMergeWeatherData(weatherDays);
			PasteEmptyWeatherCards(weatherDays);
			foreach (WeatherDay weatherDay in weatherDays)
			{
			    weatherData.AddDayToList(weatherDay);
			}

			LogCollector.LogMessage("Forecat by coordinates sucesfull load sucessfull loaded");
			Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("event",
				new Dictionary<string, string> { { "Forecast GPS download", "Successful" } });

			resultAction.Invoke(true, weatherData);
		}
		catch (Exception ex)
		{
			Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent("event",
				new Dictionary<string, string> { { "Forecast GPS download", "Failed" } });

			LogCollector.LogMessage("Forecast by coordinates not loaded, xmlWWW.text: " + xmlWWW.text
			                        +    "    \nExeption: \n" + ex);
			resultAction.Invoke(false, null);
		}
	}

	/// <summary>
	/// Builds a LocationData from the reply's location element. Name and country come from child
	/// text, and latitude and longitude from the attributes of the nested location element; type,
	/// timezone and any other child are ignored.
	/// </summary>
	public LocationData ParseLocationDataXML(XmlNode data)
	{
		LocationData locationData = new LocationData();
		foreach (XmlElement child in data.ChildNodes)
		{
			switch (child.Name)
			{
				case "name":
					locationData.Name = child.InnerText;
					break;
				case "type":
					break;
				case "country":
					locationData.Country = child.InnerText;
					break;
				case "timezone":
					break;
				case "location":
					locationData.Latitude = float.Parse(child.Attributes.GetNamedItem("latitude").Value, CultureInfo.InvariantCulture);
					locationData.Longitude = float.Parse(child.Attributes.GetNamedItem("longitude").Value, CultureInfo.InvariantCulture);
					break;
			}
		}

		return locationData;
	}

	/// <summary>
	/// Fills each missing night, morning, day or evening card of the first four days with a clone
	/// of the next day's card for the same part. The clone is dated to this day at 0, 6, 12 or 18
	/// hours. The last day has no following day, so it is never filled here.
	/// </summary>
	private void PasteEmptyWeatherCards(WeatherDay[] weatherDayList)
	{
		for (int i = 0; i < weatherDayList.Length-1;i++)
		{
			var nightWeather = weatherDayList[i].GetWeatherCard(DayTime.Night);
			var morningWeather = weatherDayList[i].GetWeatherCard(DayTime.Morning);
			var dayWeather = weatherDayList[i].GetWeatherCard(DayTime.Day);
			var eveningWeather = weatherDayList[i].GetWeatherCard(DayTime.Evening);
			var dayTime = weatherDayList[i].DayDate;

			if (nightWeather == null)
			{
				var card = weatherDayList[i + 1].GetWeatherCard(DayTime.Night).Clone();
				card.Date = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 0, 0, 0);
				// Integer Random.Range excludes its upper bound, so the temperature shifts by -2
				// to +1 degrees; a 10 degree card becomes 8 to 11.
				card.Temperature = card.Temperature + UnityEngine.Random.Range(-2 , 2);
				weatherDayList[i].AddCard(card);
			}
			if (morningWeather == null)
			{
				var card = weatherDayList[i+1].GetWeatherCard(DayTime.Morning).Clone();
				card.Date = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 6, 0, 0);
				card.Temperature = card.Temperature + UnityEngine.Random.Range(-2 , 2);
				weatherDayList[i].AddCard(card);
			}
			if (dayWeather == null)
			{
				var card = weatherDayList[i + 1].GetWeatherCard(DayTime.Day).Clone();
				card.Date = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 12, 0, 0);
				card.Temperature = card.Temperature + UnityEngine.Random.Range(-2 , 2);
				weatherDayList[i].AddCard(card);
			}

			if (eveningWeather == null)
			{
				var card = weatherDayList[i + 1].GetWeatherCard(DayTime.Evening).Clone();
				card.Date = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 18, 0, 0);
				card.Temperature = card.Temperature + UnityEngine.Random.Range(-2 , 2);
				weatherDayList[i].AddCard(card);
			}
		}
	}

	/// <summary>
	/// Fills missing parts of the first four days with cards from the forecast WeatherManager
	/// currently holds, matching the exact date at hour 0, 6, 12 or 18. It does nothing when no
	/// forecast is held yet. For each part, the first old day holding a card with that timestamp
	/// wins, and the found card is passed to AddCard without cloning.
	/// </summary>
	private void TryMergeWeatherData(WeatherDay[] weatherDayList)
	{
		if (MonoSingleton<WeatherManager>.Instance.CurrentWeatherData == null)
			return;
		var oldweatherDayList = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.WeatherDaysList;
		for (int i = 0; i < weatherDayList.Length-1;i++)
		{
			var nightWeather = weatherDayList[i].GetWeatherCard(DayTime.Night);
			var morningWeather = weatherDayList[i].GetWeatherCard(DayTime.Morning);
			var dayWeather = weatherDayList[i].GetWeatherCard(DayTime.Day);
			var eveningWeather = weatherDayList[i].GetWeatherCard(DayTime.Evening);
			var dayTime = weatherDayList[i].DayDate;

			if (nightWeather == null)
			{
				var time = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 0, 0, 0);
				for (int j = 0; j < oldweatherDayList.Count; j++)
				{
					var oldCard = oldweatherDayList[j].WeatherCardsList.FirstOrDefault(c => c.Date.Equals(time));
					if (oldCard != null)
					{
						weatherDayList[i].AddCard(oldCard);
						break;
					}
				}
			}
			if (morningWeather == null)
			{
				var time = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 6, 0, 0);
				for (int j = 0; j < oldweatherDayList.Count; j++)
				{

					var oldCard = oldweatherDayList[j].WeatherCardsList.FirstOrDefault(c => c.Date.Equals(time));
					if (oldCard != null)
					{
						weatherDayList[i].AddCard(oldCard);
						break;
					}
				}
			}
			if (dayWeather == null)
			{

				var time = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 12, 0, 0);
				for (int j = 0; j < oldweatherDayList.Count; j++)
				{

					var oldCard = oldweatherDayList[j].WeatherCardsList.FirstOrDefault(c => c.Date.Equals(time));
					if (oldCard != null)
					{
						weatherDayList[i].AddCard(oldCard);
						break;
					}
				}
			}

			if (eveningWeather == null)
			{
				var time = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 18, 0, 0);
				for (int j = 0; j < oldweatherDayList.Count; j++)
				{

					var oldCard = oldweatherDayList[j].WeatherCardsList.FirstOrDefault(c => c.Date.Equals(time));
					if (oldCard != null)
					{
						weatherDayList[i].AddCard(oldCard);
						break;
					}

				}
			}
		}
	}

	/// <summary>
	/// Yields once and ends without invoking the callback.
	/// </summary>
	public override IEnumerator GetTestWeatherForecast(WeatherDataCallback callback)
	{
		yield return null;
	}

	/// <summary>
	/// Builds one WeatherCard from a forecast time node. The node's time sets the card's part of
	/// day and its date, then each known child element fills one field; unknown children are
	/// ignored.
	/// </summary>
	private WeatherCard ParseNodeToWeatherCard(XmlNode forecastNode)
	{
		var weatherCard = new WeatherCard();
		//Calculate current time for parsing
		var time = aWeatherTools.CalculateForecastTime(forecastNode, true);
		//Set time on the card
		weatherCard.SetCardTime(time.Hour);
		weatherCard.Date = time;
		//Loop for reading card info
		foreach (XmlElement nodeChild in forecastNode.ChildNodes)
		{
			switch (nodeChild.Name)
			{
				case "symbol":
					weatherCard.Description = ParseDescriptionInOurFormat(nodeChild.Attributes.GetNamedItem("name").Value);
					weatherCard.CalculateOpenWeatherCondition(nodeChild.Attributes.GetNamedItem("number").Value);
					break;
				case "windDirection":
					// An empty wind direction code falls back to "N".
					string windDirection = nodeChild.Attributes.GetNamedItem("code").Value == string.Empty ? "N" : nodeChild.Attributes.GetNamedItem("code").Value;
					weatherCard.WindDirection = windDirection;
					break;
				case "windSpeed":
					// Converts metres per second to km/h, e.g. 5 m/s gives 18.
					float windSpeed = 3.6f * float.Parse(nodeChild.Attributes.GetNamedItem("mps").Value, CultureInfo.InvariantCulture);
					weatherCard.WindSpeed = windSpeed;
					break;
				case "temperature":
					// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
					int temperature = (int) Math.Round(float.Parse(nodeChild.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture));
					weatherCard.Temperature = temperature;
					break;
				case "pressure":
					float pressure = float.Parse(nodeChild.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture);
					weatherCard.Pressure = Mathf.Round(pressure);
					break;
				case "humidity":
					int humidity = (int) Math.Round(float.Parse(nodeChild.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture));
					weatherCard.Humidity = humidity;
					break;
				case "clouds":
					string cloudsAll = nodeChild.Attributes.GetNamedItem("all").Value;
					weatherCard.CalculateCloudsType(cloudsAll);
					break;
				case "precipitation":
					// A precipitation element without attributes means none is forecast, and the
					// card keeps its default type.
					if (nodeChild.Attributes.Count == 0)
						break;
					float precVal = float.Parse(nodeChild.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture);
                    PrecipitationType precipitationType = PrecipitationType.None;
					// Rain above 10 becomes medium and above 20 high, e.g. 15 gives RainMedium and
					// 25 gives RainHigh. Any type without "rain" in it is treated as snow, which
					// is high above 10.
					if (nodeChild.Attributes.GetNamedItem("type").Value.Contains("rain"))
					{
                        precipitationType = PrecipitationType.RainLow;
						if (precVal> 10)
                            precipitationType = PrecipitationType.RainMedium;
						if (precVal > 20)
                            precipitationType = PrecipitationType.RainHigh;
					}
					else
					{
						precipitationType = precVal > 10 ? PrecipitationType.SnowHigh : PrecipitationType.SnowLow;
					}
					weatherCard.PrecipitationType = precipitationType;
					break;
			}
		}
		return weatherCard;
	}

	/// <summary>
	/// Turns the API's description into key form: spaces become underscores and commas, periods and
	/// colons are dropped, e.g. "light rain." becomes "light_rain".
	/// </summary>
	private string ParseDescriptionInOurFormat(string description)
	{
		var descriptionChars = description.ToCharArray();
		StringBuilder descriptionBuilder = new StringBuilder();
		for (int i = 0; i < descriptionChars.Length; i++)
		{
			char parceChar = descriptionChars[i];
			if (parceChar.Equals(' '))
				parceChar = '_';
			if (parceChar.Equals(',') || parceChar.Equals('.') || parceChar.Equals(':'))
				continue;
			descriptionBuilder.Append(parceChar);
		}
		return descriptionBuilder.ToString();
	}
}
