/*
 * Drives the lower panel. It shows how long ago the weather was updated, one tile per forecast
 * day, a date label for the chosen day and day part, and four day-part panels. SetDateTime records
 * whether the buy-pro state is active. SetWeatherDay reads that state, so the date must be set
 * before the day parts for them to be hidden or shown correctly. A null weather clears the update
 * time, the day tiles and the day parts.
 */
using System;
using UnityEngine;

public class DownPanelMng : MonoBehaviour 
{
	public TextMesh _updateTime;
	public TextMesh _dateTime;
	public DayPanelMng[] _panels;
	public DayPartMng [] _parts;
	public GameObject _dayPartSelector;
	public GameObject _buyBtn;
	
	/// <summary>
	/// True while day 3 is selected on a free license; it hides the day-part panels and the
	/// selector.
	/// </summary>
	private bool showBuyPro = false;
	public void SetWeather(WeatherData weather)
	{
		if(weather != null)
		{
			string s = string.Empty;
	
			// Zero ticks marks a weather that was never updated, and the age text is then left
			// empty.
			if(weather._timeOfUpdate.Ticks != 0)
			{
				// The age is reduced step by step to seconds, minutes and hours. For example, 90
				// minutes becomes 5400 s, then 90 min, then 1 hour, so "1" plus the hour word is
				// shown.
				long time = DateTime.Now.Ticks - weather._timeOfUpdate.Ticks;
				time /= TimeSpan.TicksPerSecond;
				
				if(time < 60)
				{
					s ="<1 " + Localizator.GetText(StrMenu.min);
				}else{
					time /= 60;
					if(time < 60)
					{
						s =time +" " + Localizator.GetText(StrMenu.min);
					}else{
						time /= 60;
						// Ages of 120 hours or more leave the text empty.
						if(time < 120)
						{
							s =time +" " + Localizator.GetText(StrMenu.hour);
						}
					}
				}
			}
			
			_updateTime.text = s;

			for(int i = 0; i < _panels.Length; i++)
			{
				// On a free license the last tile is replaced by the buy-pro prompt instead of its
				// day's data.
				if(LicenseManager.isFree() && i == _panels.Length - 1)
				{
					_panels[i].SetBuyPro();
				}else{
					_panels[i].SetData(weather.getDay(i));
				}
			}
		}else{
			// Clears the day-part panels and hides the selector, because the day is null.
			SetWeatherDay (null);
			
			for(int i = 0; i < _panels.Length; i++)
			{
				_panels[i].SetData(null);
			}
			
			_updateTime.text = string.Empty;
		}
	}
	
	public void SetDateTime(int day, int partOfDay)
	{
		// Day 3 on a free license shows the buy button; every other choice hides it.
		showBuyPro = day == 3 && LicenseManager.isFree();
		_buyBtn.SetActive(showBuyPro);
		
		DateTime dTime = DateTime.Now;
		dTime = dTime.AddDays(day);
		// Part 3 is night, which is taken to belong to the following calendar date.
		if(partOfDay == 3)
		{
			dTime = dTime.AddDays(1);
		}
		string s = string.Empty;
		
		switch(day)
		{
			case 0:
				s = Localizator.GetText(Str.day_0);
				break;
			case 1:
				s = Localizator.GetText(Str.day_1);
				break;
			case 2:
				s = Localizator.GetText(Str.day_2);
				break;
			case 3:
				s = Localizator.GetText(Str.day_3);
				break;
			case 4:
				s = Localizator.GetText(Str.day_4);
				break;
		}
		
		// The comma is added only when the switch found a day label, which happens for days 0 to
		// 4.
		if(s!= string.Empty)
		{
			s += ", ";
		}
		s += dTime.Day +" ";
		s +=  StringHelper.GetShortNameOfMounth(dTime);
		
		// AddDays keeps the time of day, so the hour is the current hour even after days have been
		// added.
		int hourTime = dTime.Hour;
		
		// "Now" replaces the part name only when today is selected and the current hour falls in
		// that part's range: morning 6–12, day 13–18, evening 19–23, night 0–5.
		bool isToday = day == 0;
		
		switch(partOfDay)
		{
			case 0: //morning
				if(isToday && hourTime >= 6 && hourTime < 13)
				{
					s += ", " + Localizator.GetText(Str.now);
				}else
				{
					s += ", " + Localizator.GetText(Str.morning);
				}
				break;
			case 1: //day
				if(isToday && hourTime >= 13 && hourTime < 19)
				{
					s += ", " + Localizator.GetText(Str.now);
				}else
				{
					s += ", " + Localizator.GetText(Str.day);
				}
				break;
			case 2: //evening
				if(isToday && hourTime >= 19 && hourTime < 24)
				{
					s += ", " + Localizator.GetText(Str.now);
				}else
				{
					s += ", " + Localizator.GetText(Str.evening);
				}
				break;
			case 3: //night
				if(isToday && hourTime >= 0 && hourTime < 6)
				{
					s += ", " + Localizator.GetText(Str.now);
				}else
				{
					s += ", " + Localizator.GetText(Str.night);
				}
				break;
		}
		
		_dateTime.text = s;
	}
	
	public void SetWeatherDay(WeatherDay day)
	{
		// Exactly four parts are filled, so _parts needs at least four entries, in the order
		// morning, day, evening, night.
		for(int i = 0; i < 4; i++)
		{
			// Parts are hidden while the buy-pro state is active or when there is no day, whatever
			// data exists.
			if(showBuyPro || day == null)
			{
				_parts[i].HidePanel();
				_dayPartSelector.SetActive(false);
			}else{
				_dayPartSelector.SetActive(true);
				
				switch(i)
				{
					case 0: //morning
						_parts[i].SetData(day.morning);
						break;
					case 1: //day
						_parts[i].SetData(day.day);
						break;
					case 2: //evening
						_parts[i].SetData(day.evening);
						break;
					case 3: //night
						_parts[i].SetData(day.night);
						break;
				}
			}
		}
	}
}
