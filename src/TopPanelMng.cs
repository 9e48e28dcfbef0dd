/*
 * Fills the top panel with the city name, description, humidity, pressure, wind and sunrise/sunset
 * for the selected weather, day and card. On start it shifts the panel, its SmoothMover range and
 * its MoverResizer range down by the banner offset. A null at any level clears that level and
 * every level below it.
 */
using UnityEngine;

[RequireComponent(typeof(MoverResizer))]
[RequireComponent(typeof(SmoothMover))]
public class TopPanelMng : MonoBehaviour 
{
	public TextMesh _cityName;
	public TextMesh _description;
	public ParametrMng _barometr;
	public ParametrMng _humidity;
	public ParametrMng _sunset;
	public ParametrMng _wind;
	
	private SmoothMover _mover;
	
	private void Start ()
	{
		_mover = GetComponent<SmoothMover>();
		_mover.minPos+= BanerMng.GetBanerDy();
		_mover.maxPos+= BanerMng.GetBanerDy();
		// The object and both ranges are moved by the same banner offset so they stay consistent.
		transform.Translate(0,BanerMng.GetBanerDy(),0);
		
		// Called after the translate because findTarget reads the object's new position to choose
		// a stop point.
		_mover.UpdatePosition();
		
		MoverResizer resizer = GetComponent<MoverResizer>();
		resizer.minValue+= BanerMng.GetBanerDy();
		resizer.maxValue+= BanerMng.GetBanerDy();
	}
	public void SetWeather(WeatherData weather)
	{
		if(weather != null)
		{
			_cityName.text = weather._cityInfo.CityName + '˼';
		}else{
			_cityName.text = string.Empty;
			SetWeatherDay(null);
		}
	}
	
	public void SetWeatherDay(WeatherDay day)
	{
		if(day != null)
		{
			_sunset.SetValue(day.getSunrise(), day.getSunset());
		}else{
			// A null day also clears the card fields.
			SetWeatherCard(null);
			_sunset.SetValue(string.Empty);
		}
	}
	
	public void SetWeatherCard(WeatherCard card)
	{
		if(card!= null)
		{
			_description.text = card.description;
			if(card.humidity != WeatherCard.VALUE_NONE)
			{
				_humidity.SetValue(card.humidity.ToString() + "%");
			}else{
				_humidity.SetValue(string.Empty);
			}
			// A null pressure leaves the barometer with no text.
			if(card.getPressure() != null)
			{
				_barometr.SetValue( card.getPressure(), card.getPressureUnit());
			}else{
				_barometr.SetValue(string.Empty);
			}
			string wind = card.getWind();
			if(wind != null)
			{
				// With a direction the wind uses three lines (direction, speed, unit); without one
				// it uses two.
				if(card.windDirection != string.Empty)
				{
					_wind.SetValue( card.windDirection,wind, card.getWindUnit());
				}else{
					_wind.SetValue( wind, card.getWindUnit());
				}
			}else{
				_wind.SetValue(string.Empty);
			}
		}else{
			_description.text = Localizator.GetText(Str.no_data);
			_humidity.SetValue(string.Empty);
			_barometr.SetValue(string.Empty);
			_wind.SetValue(string.Empty);
			_sunset.SetValue(string.Empty);
		}
	}
}
