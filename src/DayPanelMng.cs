/*
 * Fills one day tile with an icon, a short weekday name and a temperature line. The temperature
 * line is replaced by a localized N/A when there is no day, by demo text in demo mode, or by a
 * buy-pro prompt with a key icon.
 */
using UnityEngine;

public class DayPanelMng : MonoBehaviour 
{
	public TextMesh topLine;
	public TextMesh downLine;
	public GameObject icon;
	
	public void SetData(WeatherDay day)
	{
		// The icon is set before the null check; GetDayIcon returns the N/A icon for a null day.
		icon.renderer.material.mainTexture = WeatherIconMng.GetDayIcon(day);
		if(day == null)
		{
			topLine.text = string.Empty;
			downLine.text = Localizator.GetText(Str.NA);
		}
		else
		{
			topLine.text = StringHelper.GetShortNameOfWeekDay(day.date);
			
			if(SettingsMng.instance().getBool(BoolValue.IsDemo))
			{
				downLine.text = Localizator.GetText(Str.demo);
			}else{
				string temp = string.Empty;
				if(day.day != null && day.day.getTemperche() != WeatherCard.VALUE_NONE)
				{
					// A leading plus is added only for positive values, so 5 shows "+5°" while 0
					// shows "0°".
					temp = (day.day.getTemperche()>0 ?"+":string.Empty ) +day.day.getTemperche() + "°";
				}
				if(day.night != null && day.night.getTemperche() != WeatherCard.VALUE_NONE)
				{
					// The slash is added only when a day value came first: day 5 and night -2 give
					// "+5°/-2°", and a night alone gives "-2°".
					temp += (temp != string.Empty? "/":string.Empty ) + (day.night.getTemperche()>0 ?"+":string.Empty ) +day.night.getTemperche() + "°";
				}
				
				downLine.text = temp;
			}
		}
	}
	
	public void SetBuyPro()
	{
		icon.renderer.material.mainTexture = WeatherIconMng.GetKeyIcon();
		topLine.text = Localizator.GetText(Str.buy);
		downLine.text = Localizator.GetText(Str.pro);
	}
}
