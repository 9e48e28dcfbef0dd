/*
 * Picks weather icon textures from an array set up in the scene. A static instance, assigned in
 * Awake, is read by the static getters. Checks run in order: lightning first, then precipitation,
 * then clouds. A missing card or missing temperature gives the N/A icon.
 */
using UnityEngine;

public class WeatherIconMng : MonoBehaviour 
{
	public Texture2D[] icons;
	public Texture2D iconNA;
	public Texture2D iconKey;
	
	/// <summary>
	/// Assigned in Awake, which Unity runs before any Start in the scene, so callers in Start can
	/// use it.
	/// </summary>
	private static WeatherIconMng _instance;

	public static Texture2D GetDayIcon(WeatherDay day)
	{
		if(day != null)
		{
			// For a day, the icon comes from the first part that exists, in the order day,
			// morning, evening, night; if none exists, the N/A icon is used.
			if(day.day != null)
			{
				return GetIcon(day.day);
			}else if(day.morning != null)
			{
				return GetIcon(day.morning);
			}else if(day.evening != null)
			{
				return GetIcon(day.evening);
			}else if(day.night != null)
			{
				return GetIcon(day.night);
			}
		}
		return _instance.iconNA;
	}

	public static Texture2D GetIcon(WeatherCard data)
	{
		// A card without a temperature shows the N/A icon whatever its other fields say.
		if(data == null || data.getTemperche() == WeatherCard.VALUE_NONE)
		{
			return _instance.iconNA;
		}else{
			// Lightning wins over precipitation and cloud type, with separate icons for day and
			// night.
			if(data.isLighting)
			{
				if(data.isDay) return _instance.icons[10];
				else return _instance.icons[11];
			}else{
				// Precipitation types not listed, such as sky_clear, fall through to the cloud
				// check. The array needs at least 16 textures, since indexes go up to 15.
				switch (data.precipitationType)
				{
				case PrecipitationType.rain_low: //low_rain
				case PrecipitationType.rain_medium:
					if(data.isDay)
					{
						return _instance.icons[6];
					}else{
						return _instance.icons[7];
					}
				case PrecipitationType.rain_high: //rain
					return _instance.icons[12];
					
				case PrecipitationType.snow_and_rain: //snow&rain
					return _instance.icons[14];
					
				case PrecipitationType.snow_low: // low_snow
					if(data.isDay)
					{
						return _instance.icons[8];
					}else{
						return _instance.icons[9];
					}
				case PrecipitationType.snow_high: // snow
					return _instance.icons[13];
				}
				
				switch(data.cloudType)
				{
				case CloudType.light: // light cloud
					if(data.isDay)
					{
						return _instance.icons[2];
					}else{
						return _instance.icons[3];
					}
					
				case CloudType.medium: // medium cloud
					if(data.isDay)
					{
						return _instance.icons[4];
					}else{
						return _instance.icons[5];
					}
				case CloudType.storm: // storm
					 return _instance.icons[15];
				// This branch covers none, no_cloud and any other cloud type, giving the clear-sky
				// day or night icon.
				default: // no_cloud 
					if(data.isDay)
					{
						return _instance.icons[0];
					}else{
						return _instance.icons[1];
					}
				}
			}
		}
	}
	public static Texture2D GetKeyIcon()
	{
		if(_instance != null)
		{
			return _instance.iconKey;
		}
		return null;
	}
	private void Awake() 
	{
		_instance = this;
	}
}
