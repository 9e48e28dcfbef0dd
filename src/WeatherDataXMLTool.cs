/*
 * Converts WeatherData to an XmlDocument and back, with every value held in attributes. The root
 * WeatherData holds Location, UpdateTime and WeatherDays. WeatherDays holds WeatherDay elements,
 * each with DayDate, Sunrise, Sunset and a WeatherCards list. ConvertXMLInWeatherData reads the
 * same element and attribute names, so the writer and reader must change together. Dates are
 * written with DateTime.ToString() and read with DateTime.Parse, both under the current culture.
 * There is no error handling: a missing element or attribute, or a value that does not parse,
 * throws to the caller.
 */
using System;
using System.Xml;
using System.Collections.Generic;

public class WeatherDataXMLTool {

	/// <summary>
	/// Child order under the root is Location, UpdateTime, WeatherDays. The reader finds each one
	/// by name, not by position.
	/// </summary>
	public static XmlDocument ConvertDataInXML(WeatherData data){
		XmlDocument WeatherDataXMLDocument = new XmlDocument ();
		// The declaration is appended before the root element, as it must be the document's first
		// node.
		WeatherDataXMLDocument.AppendChild (WeatherDataXMLDocument.CreateXmlDeclaration ("1.0", "UTF-8", null));
		
		
		XmlElement root = WeatherDataXMLDocument.CreateElement("WeatherData");
		WeatherDataXMLDocument.AppendChild(root);
		
		
		XmlElement cityInfoXML = ConvertCityInfoInXml(data.LocationData, WeatherDataXMLDocument);
		root.AppendChild(cityInfoXML);
		
		
		XmlElement updateTime = WeatherDataXMLDocument.CreateElement ("UpdateTime");
		root.AppendChild (updateTime);
		XmlAttribute updateTimeAttribute = WeatherDataXMLDocument.CreateAttribute ("date");
		// Unlike the JSON format, this text keeps seconds. It is culture-dependent, so reading it
		// back with DateTime.Parse needs the same culture.
		updateTimeAttribute.Value = data.UpdateTime.ToString ();
		updateTime.Attributes.Append (updateTimeAttribute);

		XmlElement weatherDays = WeatherDataXMLDocument.CreateElement ("WeatherDays");
		root.AppendChild (weatherDays);
		foreach (WeatherDay weatherDay in data.WeatherDaysList) {
			XmlElement weatherDayXML = ConvertWeatherDayInXml(weatherDay, WeatherDataXMLDocument);
			weatherDays.AppendChild (weatherDayXML);
		}
		return WeatherDataXMLDocument;
	}
	/// <summary>
	/// Builds the same tree as ConvertDataInXML, step for step, and then works on IsEmpty across
	/// the nested elements.
	/// </summary>
	public static XmlDocument ConvertDataInXMLWithEndTags(WeatherData data){
		XmlDocument WeatherDataXMLDocument = new XmlDocument ();
		WeatherDataXMLDocument.AppendChild (WeatherDataXMLDocument.CreateXmlDeclaration ("1.0", "UTF-8", null));
		
		
		XmlNode root = WeatherDataXMLDocument.CreateElement("WeatherData");
		WeatherDataXMLDocument.AppendChild(root);
		
		
		XmlElement cityInfoXML = ConvertCityInfoInXml(data.LocationData, WeatherDataXMLDocument);
		root.AppendChild(cityInfoXML);
		
		
		XmlElement updateTime = WeatherDataXMLDocument.CreateElement ("UpdateTime");
		root.AppendChild (updateTime);
		XmlAttribute updateTimeAttribute = WeatherDataXMLDocument.CreateAttribute ("date");
		updateTimeAttribute.Value = data.UpdateTime.ToString ();
		updateTime.Attributes.Append (updateTimeAttribute);
		
		XmlElement weatherDays = WeatherDataXMLDocument.CreateElement ("WeatherDays");
		root.AppendChild (weatherDays);
		foreach (WeatherDay weatherDay in data.WeatherDaysList) {
			XmlElement weatherDayXML = ConvertWeatherDayInXml(weatherDay, WeatherDataXMLDocument);
			weatherDays.AppendChild (weatherDayXML);
		}
		foreach (XmlElement child in WeatherDataXMLDocument.ChildNodes) {
			child.IsEmpty = false;
			foreach (XmlElement child2 in child.ChildNodes) {
				child2.IsEmpty = false;
				foreach (XmlElement child3 in child2.ChildNodes) {
					child3.IsEmpty = false;
					foreach (XmlElement child4 in child3.ChildNodes) {
						child4.IsEmpty = false;
						foreach (XmlElement child5 in child4.ChildNodes) {
							child5.IsEmpty = false;
							foreach (XmlElement child6 in child5.ChildNodes) {
								child6.IsEmpty = false;
								foreach (XmlElement child7 in child6.ChildNodes) {
									child7.IsEmpty = false;
								}
							}
						}
					}
				}
			}
		}
		return WeatherDataXMLDocument;
	}
	/// <summary>
	/// Attribute names here must match ParseXMLElementInCityInfo: cityName, countryName, latitude,
	/// longitude, utc.
	/// </summary>
	private static XmlElement ConvertCityInfoInXml(LocationData locationData, XmlDocument document){
		XmlElement cityInfo = document.CreateElement ("Location");
		XmlAttribute cityName = document.CreateAttribute ("cityName");
		cityName.Value = locationData.Name;
		cityInfo.Attributes.Append (cityName);
		
		XmlAttribute countryName = document.CreateAttribute ("countryName");
		countryName.Value = locationData.Country;
		cityInfo.Attributes.Append (countryName);
		
		XmlAttribute latitude = document.CreateAttribute ("latitude");
		// Floats are written with the current culture. float.Parse in ParseXMLElementInCityInfo
		// expects the same decimal separator.
		latitude.Value = locationData.Latitude.ToString ();
		cityInfo.Attributes.Append (latitude);
		
		XmlAttribute longitude = document.CreateAttribute ("longitude");
		longitude.Value = locationData.Longitude.ToString ();
		cityInfo.Attributes.Append (longitude);
		
		XmlAttribute utc = document.CreateAttribute ("utc");
		utc.Value = locationData.UTC.ToString ();
		cityInfo.Attributes.Append (utc);
		
		return cityInfo;
	}
	/// <summary>
	/// GetNamedItem returns null for a missing attribute, so reading .Value then throws; nothing
	/// here catches it.
	/// </summary>
	private static LocationData ParseXMLElementInCityInfo(XmlElement cityInfo){
		string cityName = cityInfo.Attributes.GetNamedItem ("cityName").Value;
		string countryName = cityInfo.Attributes.GetNamedItem ("countryName").Value;
		float latitude = float.Parse (cityInfo.Attributes.GetNamedItem ("latitude").Value);
		float longitude = float.Parse (cityInfo.Attributes.GetNamedItem ("longitude").Value);
		float utc = float.Parse (cityInfo.Attributes.GetNamedItem ("utc").Value);
		
		return new LocationData {
			Name = cityName,
			Country = countryName,
			Latitude = latitude,
			Longitude = longitude,
			UTC = utc
		};
	}


	/// <summary>
	/// DayDate, Sunrise and Sunset each carry a single attribute, "date" or "time". Cards are
	/// appended under WeatherCards in list order.
	/// </summary>
	private static XmlElement ConvertWeatherDayInXml(WeatherDay day, XmlDocument document){
		XmlElement weatherDayXML = document.CreateElement ("WeatherDay");
		
		XmlElement dayDate = document.CreateElement ("DayDate");
		weatherDayXML.AppendChild (dayDate);
		XmlAttribute dayDateAttribute = document.CreateAttribute ("date");
		dayDateAttribute.Value = day.DayDate.ToString ();
		dayDate.Attributes.Append (dayDateAttribute);
		
		
		XmlElement sunriseXML = document.CreateElement ("Sunrise");
		weatherDayXML.AppendChild (sunriseXML);
		XmlAttribute sunriseAttribute = document.CreateAttribute ("time");
		// Sunrise and sunset are stored as the text already held in the day, not as parsed times.
		sunriseAttribute.Value = day.SunriseTime;
		sunriseXML.Attributes.Append (sunriseAttribute);
		
		XmlElement sunsetXML = document.CreateElement ("Sunset");
		weatherDayXML.AppendChild (sunsetXML);
		XmlAttribute sunsetAttribute = document.CreateAttribute ("time");
		sunsetAttribute.Value = day.SunsetTime;
		sunsetXML.Attributes.Append (sunsetAttribute);
		
		
		
		XmlElement weatherCards = document.CreateElement ("WeatherCards");
		weatherDayXML.AppendChild (weatherCards);
		foreach (WeatherCard card in day.WeatherCardsList) {
			XmlElement weatherCardXML = ConvertWeatherCardInXml(card, document);
			weatherCards.AppendChild (weatherCardXML);
		}
		return weatherDayXML;
	}
	
	/// <summary>
	/// All twelve card fields become attributes of one WeatherCard element. IsLighting is named
	/// "lighting" and WindSpeed "windStrong", unlike the JSON keys.
	/// </summary>
	private static XmlElement ConvertWeatherCardInXml(WeatherCard card, XmlDocument document){
		XmlElement weatherCard = document.CreateElement ("WeatherCard");
		
		XmlAttribute dateAttribute = document.CreateAttribute ("date");
		dateAttribute.Value = card.Date.ToString ();
		weatherCard.Attributes.Append (dateAttribute);
		
		XmlAttribute daytimeAttribute = document.CreateAttribute ("daytime");
		daytimeAttribute.Value = card.DayTime.ToString();
		weatherCard.Attributes.Append (daytimeAttribute);
		
		XmlAttribute descAttribute = document.CreateAttribute ("description");
		descAttribute.Value = card.Description;
		weatherCard.Attributes.Append (descAttribute);
		
		XmlAttribute tempAttribute = document.CreateAttribute ("temperature");
		tempAttribute.Value = card.Temperature.ToString ();
		weatherCard.Attributes.Append (tempAttribute);
		
		XmlAttribute lightAttribute = document.CreateAttribute ("lighting");
		lightAttribute.Value = card.IsLighting.ToString ();
		weatherCard.Attributes.Append (lightAttribute);
		
		XmlAttribute pressureAttribute = document.CreateAttribute ("pressure");
		pressureAttribute.Value = card.Pressure.ToString ();
		weatherCard.Attributes.Append (pressureAttribute);
		
		XmlAttribute humidityAttribute = document.CreateAttribute ("humidity");
		humidityAttribute.Value = card.Humidity.ToString ();
		weatherCard.Attributes.Append (humidityAttribute);
		
		XmlAttribute windDirectionAttribute = document.CreateAttribute ("windDirection");
		windDirectionAttribute.Value = card.WindDirection;
		weatherCard.Attributes.Append (windDirectionAttribute);
		
		XmlAttribute windStrongAttribute = document.CreateAttribute ("windStrong");
		windStrongAttribute.Value = card.WindSpeed.ToString ();
		weatherCard.Attributes.Append (windStrongAttribute);
		
		XmlAttribute windGustsAttribute = document.CreateAttribute ("windGusts");
		windGustsAttribute.Value = card.WindGusts.ToString ();
		weatherCard.Attributes.Append (windGustsAttribute);
		
		XmlAttribute cloudTypeAttribute = document.CreateAttribute ("cloudType");
		cloudTypeAttribute.Value = card.CloudType.ToString ();
		weatherCard.Attributes.Append (cloudTypeAttribute);
		
		XmlAttribute precipitationTypeAttribute = document.CreateAttribute ("precipitationType");
		precipitationTypeAttribute.Value = card.PrecipitationType.ToString();
		weatherCard.Attributes.Append (precipitationTypeAttribute);
		
		return weatherCard;
	}
	
	/// <summary>
	/// The element indexer returns the first child element with that name. If Location, UpdateTime
	/// or WeatherDays is absent, the chained call throws.
	/// </summary>
	public static WeatherData ConvertXMLInWeatherData(XmlDocument weatherDataXmlDocument){
		XmlElement weatherDataXMLElement = weatherDataXmlDocument.DocumentElement;
		List<WeatherDay> weatherDaysList = new List<WeatherDay> ();
		LocationData locationData = WeatherDataXMLTool.ParseXMLElementInCityInfo (weatherDataXMLElement ["Location"]);
		DateTime updateTime = DateTime.Parse (weatherDataXMLElement ["UpdateTime"].Attributes.GetNamedItem ("date").Value);
		XmlElement weatherDaysList_xml = weatherDataXMLElement ["WeatherDays"];
		// Each child of WeatherDays is cast to XmlElement, so every child must be an element. Days
		// keep document order.
		foreach (XmlElement weatherDayXml in weatherDaysList_xml.ChildNodes) {
			WeatherDay weatherDay = ParseXMLElementInWeatherDay(weatherDayXml);
			weatherDaysList.Add (weatherDay);
		}
		
		return new WeatherData(updateTime,locationData, weatherDaysList);
	}
	
	/// <summary>
	/// Unlike the JSON reader, a bad card is not skipped: any parse error in one card throws out of
	/// the whole day.
	/// </summary>
	private static WeatherDay ParseXMLElementInWeatherDay(XmlElement weatherdayElement){
		DateTime dayDate = DateTime.Parse (weatherdayElement ["DayDate"].Attributes.GetNamedItem ("date").Value);
		string sunrise = weatherdayElement ["Sunrise"].Attributes.GetNamedItem ("time").Value;
		
		string sunset = weatherdayElement ["Sunset"].Attributes.GetNamedItem ("time").Value;
		
		List<WeatherCard> weatherCardList = new List<WeatherCard> ();
		XmlElement weatherCards = weatherdayElement ["WeatherCards"];
		foreach (XmlElement weatherCardElement in weatherCards.ChildNodes) {
			WeatherCard weatherCard = ParseXMLElementInWeatherCard(weatherCardElement);
			weatherCardList.Add (weatherCard);
		}
		
		WeatherDay weatherDay = new WeatherDay ();
		weatherDay.DayDate = dayDate;
		weatherDay.SunriseTime = sunrise;
		weatherDay.SunsetTime = sunset;
		weatherDay.WeatherCardsList = weatherCardList;
		
		return weatherDay;
	}
	/// <summary>
	/// Temperature and humidity go through Int32.Parse, so text such as "21.5" throws. Enum
	/// attributes must hold a name or number of that enum, matched case-sensitively.
	/// </summary>
	private static WeatherCard ParseXMLElementInWeatherCard(XmlElement weathercardElement){
		DateTime date = DateTime.Parse (weathercardElement.Attributes.GetNamedItem ("date").Value);
		DayTime dayTime = (DayTime)System.Enum.Parse(typeof(DayTime),weathercardElement.Attributes.GetNamedItem ("daytime").Value);
		string description = weathercardElement.Attributes.GetNamedItem ("description").Value;
		int temperature = Int32.Parse (weathercardElement.Attributes.GetNamedItem ("temperature").Value);
		bool lighting = bool.Parse (weathercardElement.Attributes.GetNamedItem ("lighting").Value);
		float pressure = float.Parse (weathercardElement.Attributes.GetNamedItem ("pressure").Value);
		int humidity = Int32.Parse (weathercardElement.Attributes.GetNamedItem ("humidity").Value);
		string windDir = weathercardElement.Attributes.GetNamedItem ("windDirection").Value;
		float windSpeed = float.Parse (weathercardElement.Attributes.GetNamedItem ("windStrong").Value);
		float windGust = float.Parse (weathercardElement.Attributes.GetNamedItem ("windGusts").Value);
		CloudType cloudType = (CloudType)System.Enum.Parse (typeof(CloudType), weathercardElement.Attributes.GetNamedItem ("cloudType").Value);
		PrecipitationType precipitationType = (PrecipitationType)System.Enum.Parse (typeof(PrecipitationType), weathercardElement.Attributes.GetNamedItem ("precipitationType").Value);
		
		return new WeatherCard {
			Date = date,
			DayTime = dayTime,
			Description = description,
			Temperature = temperature,
			IsLighting = lighting,
			Pressure = pressure,
			Humidity = humidity,
			WindDirection = windDir,
			WindSpeed = windSpeed,
			WindGusts = windGust,
			CloudType = cloudType,
			PrecipitationType = precipitationType
		};
	}
}
