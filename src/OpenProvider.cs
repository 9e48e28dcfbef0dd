/*
 * Queries the forecast service over HTTP for city searches and forecasts in XML, and turns the
 * replies into CityInfo lists or WeatherData made of days of hourly cards. Each call blocks on
 * WebMng.GetData and reports through its callback, passing null on any failure. WeatherProviderMng
 * runs these calls on a worker thread, so the callbacks fire there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class OpenProvider : IWeatherProvider {

	private double searchStatus = 0;

	private List<CityInfo> _cityList;

	public OpenProvider () {
	}
	
	/// <summary>
	/// Returns a fresh list on each call; zero matches give an empty list rather than null.
	/// </summary>
	public void LoadCityList (String cityName, OnListLoaded loadEvent) {
		try{
			searchStatus = 0;
			_cityList = new List<CityInfo>();
			string url = "http://api.openweathermap.org/data/2.5/find?q=" + Uri.EscapeDataString(cityName) + "&units=metric&mode=xml" + "&lang=" + getLanguageLeters();
			string rezulStr = WebMng.GetData(url, 15000);
			// Any reply containing "error" in any letter case counts as a failure.
			if(rezulStr == null || rezulStr.ToLower().Contains("error")){
				loadEvent(null);
				return;
			}
		
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(rezulStr);
			XmlNodeList cityNodes = xml.GetElementsByTagName("city");
			XmlNodeList lCountryList = xml.GetElementsByTagName("country");
			XmlNodeList lCoordList = xml.GetElementsByTagName("coord");
			// City, country and coord elements are paired by position, so the i-th of each must
			// belong to the same city.
			for(int i = 0; i < cityNodes.Count; i++){

				CityInfo info = new CityInfo();
				info.CityName = cityNodes.Item(i).Attributes.GetNamedItem("name").Value;
				info.CityID = cityNodes.Item(i).Attributes.GetNamedItem("id").Value;
				info.CountryName = lCountryList.Item(i).FirstChild.Value;
				// Invariant culture makes "51.5" parse the same on every device locale.
				info.latitude = float.Parse(lCoordList.Item(i).Attributes.GetNamedItem("lat").Value, CultureInfo.InvariantCulture);
				info.longitude = float.Parse(lCoordList.Item(i).Attributes.GetNamedItem("lon").Value, CultureInfo.InvariantCulture);
				
				_cityList.Add(info);
			}
			loadEvent(_cityList);
		}catch{
			loadEvent(null);
		}
	}
	
	void cityListUpdate(double x){
		searchStatus = x;
	}
	
	public double getSearchStatus() {
		return searchStatus;
	}
	
	private string getLanguageLeters() {
		return "en";
	}
	
	/// <summary>
	/// Returns the text of the first direct child with the given name, or null when there is none;
	/// it throws if that child has no text.
	/// </summary>
	private string getValue(string name, XmlNode nodeToSearch){
		for(XmlNode curNode = nodeToSearch.FirstChild; curNode != null; curNode = curNode.NextSibling){
			if(curNode.Name.CompareTo(name) == 0){
				return curNode.FirstChild.Value;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Fills the card from one time element and returns the card's hour after the UTC shift.
	/// </summary>
	private int parseHour(CityInfo info, XmlNode hourForecast, WeatherCard card){
		string rowDate = hourForecast.Attributes.GetNamedItem("from").Value;
		// "2024-03-10T12:00:00" becomes "2024/03/10 12:00:00" before parsing.
		DateTime frcstDate = DateTime.Parse(rowDate.Replace('T', ' ').Replace('-', '/'), CultureInfo.InvariantCulture);
		
		// Shifts forecast times by info.UTC, so 12:00 with UTC +3 becomes 15:00.
		frcstDate = frcstDate.AddHours(info.UTC);
		
		card.dateOfCard = frcstDate;
		card.setCardTime(frcstDate.Hour);

		for(XmlNode curNode = hourForecast.FirstChild; curNode != null; curNode = curNode.NextSibling){
			string curName = curNode.Name;
			if(curName.CompareTo("symbol") == 0){
				card.description = curNode.Attributes.GetNamedItem("name").Value;
				int iconID = int.Parse(curNode.Attributes.GetNamedItem("number").Value);
				// Symbol numbers 200 to 232 set lightning and 741 sets fog.
				if(iconID >= 200 && iconID <= 232){
					card.isLighting = true;
				}
				if(iconID == 741){
					card.isFog = true;
				}
			}
			if(curName.CompareTo("precipitation") == 0){
				// An element without attributes carries no precipitation and is skipped.
				if(curNode.Attributes == null || curNode.Attributes.Count == 0){
					continue;
				}
				bool isRain = curNode.Attributes.GetNamedItem("type").Value.Contains("rain");
				float val = float.Parse(curNode.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture);
				// Rain of 15 is medium and above 20 is high; snow above 10 is high.
				if(isRain){
					card.precipitationType = PrecipitationType.rain_low;
					if(val > 10){
						card.precipitationType = PrecipitationType.rain_medium;
					}
					if(val > 20){
						card.precipitationType = PrecipitationType.rain_high;
					}
				}else{
					card.precipitationType = PrecipitationType.snow_low;
					if(val > 10){
						card.precipitationType = PrecipitationType.snow_high;
					}
				}

			}
			if(curName.CompareTo("windDirection") == 0){
				card.windDirection = curNode.Attributes.GetNamedItem("code").Value;
			}
			if(curName.CompareTo("windSpeed") == 0){
				// Metres per second times 3.6 gives km/h, so 5 m/s is 18 km/h.
				card.setWindInKmh(3.6f * float.Parse(curNode.Attributes.GetNamedItem("mps").Value, CultureInfo.InvariantCulture));
			}
			if(curName.CompareTo("temperature") == 0){
				// Math.Round rounds halves to even, so 12.5 becomes 12.
				card.setTempercheC((int)Math.Round(float.Parse(curNode.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture)));
			}
			if(curName.CompareTo("pressure") == 0){
				card.setPressureIn_hPa(float.Parse(curNode.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture));
			}
			if(curName.CompareTo("humidity") == 0){
				card.humidity = (int)Math.Round(float.Parse(curNode.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture));
			}
			if(curName.CompareTo("clouds") == 0){
				// Cloud percent 0 gives none, up to 30 light, up to 75 medium, and above 75 storm.
				float val = float.Parse(curNode.Attributes.GetNamedItem("all").Value, CultureInfo.InvariantCulture);
				card.cloudType = CloudType.no_cloud;
				if(val > 0){
					card.cloudType = CloudType.light;
				}
				if(val > 30){
					card.cloudType = CloudType.medium;
				}
				if(val > 75){
					card.cloudType = CloudType.storm;
				}
			}
		}
		
		return card.dateOfCard.Hour;
	}
	
	
	/// <summary>
	/// Builds the current conditions from the first time element and groups the rest into days,
	/// closing a day at each morning card.
	/// </summary>
	public void LoadWeatherData (CityInfo info, OnWeatherLoaded loadEvent) {
		bool loop = true;
		int attemptCount = 0;
		// Only the catch turns the loop back on, so at most 5 attempts are made.
		while(loop){
			try{
				attemptCount++;
				loop = false;
				string citySubString = string.Empty;
				// Saved cities are queried by id and autolocated ones by coordinates; autolocation
				// without a known position fails at once.
				if(!info.isAutolocation){
					citySubString = "?id=" + info.CityID;
				}else{
					if(info.isLocationDefine()){
						citySubString = "?lat=" + info.latitude.ToString(CultureInfo.InvariantCulture) + "&lon=" + info.longitude.ToString(CultureInfo.InvariantCulture);
					}else{
						loadEvent(null);
						break;
					}
				}
				
				string url = "http://api.openweathermap.org/data/2.5/forecast" + citySubString + "&mode=xml&units=metric&cnt=40&lang=" + getLanguageLeters();

				string rezulStr = WebMng.GetData(url, 15000);
				// Thrown so that a missing reply is retried like any other exception.
				if(rezulStr == null){
					throw new System.NullReferenceException();
				}
				
				// An error reply reports null without a retry.
				if(rezulStr.ToLower().Contains("error")){
					loadEvent(null);
					break;
				}
				
				XmlDocument xml = new XmlDocument();
				xml.LoadXml(rezulStr);
				
				XmlNodeList timeNodes = xml.GetElementsByTagName("time");
				
				// Fewer than 32 time elements are treated as an incomplete reply and retried.
				if(timeNodes == null || timeNodes.Count < 32){
					throw new System.NullReferenceException();
				}
				
				// The first location element holds the name child and the second holds the
				// coordinate attributes; both overwrite the passed CityInfo.
				XmlNode locationNode = xml.GetElementsByTagName("location").Item(0);
				String cityName = getValue("name", locationNode);
				info.CityName = cityName;
				
				locationNode = xml.GetElementsByTagName("location").Item(1);
				info.longitude = float.Parse(locationNode.Attributes.GetNamedItem("longitude").Value, CultureInfo.InvariantCulture);
				info.latitude = float.Parse(locationNode.Attributes.GetNamedItem("latitude").Value, CultureInfo.InvariantCulture);
				
				// The device's offset from UTC in hours, for example +3 or -3.5. Forecast times are
				// shifted by this value.
				float UTCDiff = (float)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
				// Set before any parseHour call, which shifts every card by info.UTC.
				info.UTC = UTCDiff;		
				
				
				//currentCard
				XmlNode time_1 = timeNodes.Item(0);
				WeatherCard currentCard = new WeatherCard();
				int frcstHour = parseHour(info, time_1, currentCard);
				
				
				WeatherData data = new WeatherData(info);
				data._currentConditions = currentCard;
				
				WeatherCard hourCard = new WeatherCard();
				WeatherDay day = new WeatherDay();
				day.SetAllToNull();
				// The first element is parsed again into a separate card so the current card is
				// not also placed in a day.
				frcstHour = parseHour(info, time_1, hourCard);
				// Hour 15 gives 6 - 18 % 6 = 6, so mod is 1; hour 14 gives 6 - 17 % 6 = 1, so mod
				// is 0.
				int mod = 6 - (frcstHour + 3)%6;
				if(mod > 2){
					mod = 1;
				}else{
					mod = 0;
				}
				// With mod 1 the first element is added by itself and the loop then covers every
				// second element from index 1.
				if(mod == 1){
					if(hourCard.dayPeriod == DayTime.Morning){
						SunsetValue lSun = SunsetMng.calcSunset(day.date, -info.longitude, info.latitude, info.UTC);
						day.sunset = lSun.sunset;
						day.sunrise = lSun.sunrise;
						data.setDay(day);
						day = new WeatherDay();
						day.SetAllToNull();
					}
					day.AddCard(hourCard);
				}
				for(int i = mod; i < timeNodes.Count; i+=2){
					hourCard = new WeatherCard();
					frcstHour = parseHour(info, timeNodes.Item(i), hourCard);
					// A morning card closes the current day with its sunrise and sunset, stores it
					// and starts a new one.
					if(hourCard.dayPeriod == DayTime.Morning){
						SunsetValue lSun = SunsetMng.calcSunset(day.date, -info.longitude, info.latitude, info.UTC);
						day.sunset = lSun.sunset;
						day.sunrise = lSun.sunrise;
						data.setDay(day);
						day = new WeatherDay();
						day.SetAllToNull();
					}
					day.AddCard(hourCard);
				}
				// Stores the last, still open day.
				data.setDay(day);
				
				
				loadEvent(data);
				
			}catch{
				// Up to 5 attempts are made; after that null is reported.
				if(attemptCount < 5){
					loop = true;
				}else{
					loadEvent(null);
					break;
				}
			}
		}

	}
	
	/// <summary>
	/// Does nothing; a running load can only be ended by WeatherProviderMng aborting its thread.
	/// </summary>
	public void StopLoad() {

	}
}
