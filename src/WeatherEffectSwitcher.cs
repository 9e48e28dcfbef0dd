/*
 * Switches cloud, rain, snow and drop effects to match one weather card. A null card or a clear
 * sky turns every precipitation effect off. Rain levels are 0.3, 0.6 and 1; snow levels are 0.4
 * and 1; mixed snow and rain sets both to 0.2.
 */
using UnityEngine;

public class WeatherEffectSwitcher : MonoBehaviour 
{	
	public CloudMng _clouds;
	public RainSnowMng _RainSnowMng;
	public DropMng _drops;
	
	private void Start()
	{
	}
	
	public void SetWeather(WeatherCard data)
	{
		// The values none and no_cloud both turn the clouds off without lightning.
		if(data == null || data.cloudType == CloudType.none || data.cloudType == CloudType.no_cloud)
		{
			_clouds.SetClouds(CloudType.none,false);
		}else{
			_clouds.SetClouds(data.cloudType, data.isLighting);
		}
		
		// A precipitation type not matched below leaves the rain, snow and drop effects as they
		// were.
		if(data == null || data.precipitationType == PrecipitationType.sky_clear)
		{//no rain, no snow
			_RainSnowMng.setRain(0);
			_RainSnowMng.setSnow(0);
			_drops.SetEmition(false);	
		}else{
			///// rain /////
			if(data.precipitationType == PrecipitationType.snow_and_rain)
			{//SnowAndRain
				_RainSnowMng.setRain(0.2f);
				// Drops are emitted for every rain type and for mixed snow and rain, but never for
				// snow alone.
				_drops.SetEmition(true);
				
				_RainSnowMng.setSnow(0.2f);
			}
			if(data.precipitationType == PrecipitationType.rain_low)
			{//rain
				_RainSnowMng.setRain(0.3f);
				_drops.SetEmition(true);
				
				_RainSnowMng.setSnow(0);
			}
			if(data.precipitationType == PrecipitationType.rain_medium)
			{//rain
				_RainSnowMng.setRain(0.6f);
				_drops.SetEmition(true);
				
				_RainSnowMng.setSnow(0);
			}
			if(data.precipitationType == PrecipitationType.rain_high)
			{//rain
				_RainSnowMng.setRain(1f);
				_drops.SetEmition(true);
				
				_RainSnowMng.setSnow(0);
			}
			
			///// snow /////
			if(data.precipitationType == PrecipitationType.snow_low)
			{//snow
				_RainSnowMng.setRain(0);
				_drops.SetEmition(false);
				
				_RainSnowMng.setSnow(0.4f);
			}
			if(data.precipitationType == PrecipitationType.snow_high)
			{//snow
				_RainSnowMng.setRain(0);
				_drops.SetEmition(false);
				
				_RainSnowMng.setSnow(1f);
			}
		}
	}
}
