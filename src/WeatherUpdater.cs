/*
 * Drives the weather scene from the current WeatherData and a chosen day and part of day.
 * SetWeather, SetDay and SetTime each store their input and redraw through ChangeTime, but only
 * once day and time have both moved off -1. Update repeats that redraw every 60 seconds, and the
 * static Refresh reloads the current weather from WeatherMng. ChangeTime picks the day and card,
 * feeds the panels, effect switcher and moon, shows the unknown-data particles when nothing is
 * known, and formats the thermometer text.
 */
using UnityEngine;

public class WeatherUpdater : MonoBehaviour
{
    public TopPanelMng topPanel;
    public DownPanelMng downPanel;

    public TextMesh termometr;
    public GameObject termometrMesh;

	public WeatherEffectSwitcher _weatherSwitcher;
	public ParticleSystem _unknownData;
	public MonoBehaviour _updateElement;
    public MoonPhaseMng _moonPhaseMng;

	private int _day = -1;
	private int _time = -1;
    private float delay = 0;
    private static WeatherData _data;
	/// <summary>
	/// Set in Start; Refresh uses it without a check, so a started WeatherUpdater must exist before
	/// Refresh is called.
	/// </summary>
	static WeatherUpdater instance = null;

    void Start()
    {
        SetWeather(WeatherMng.GetCurrentWeather());
        instance = this;
    }

    public static void Refresh()
    {
        instance.SetWeather(WeatherMng.GetCurrentWeather());
    }

    void Update()
    {
        delay += Time.deltaTime;
        if (delay > 60)
        {
            delay = 0;
            if (_day != -1 && _time != -1)
            {
                ChangeTime(_day, _time);
            }
        }
    }

    /// <summary>
    /// Reads data._cityInfo before anything else, so data must not be null here, although
    /// ChangeTime itself handles a null _data.
    /// </summary>
    public void SetWeather(WeatherData data)
    {
        _data = data;
        _moonPhaseMng.SetRotation(data._cityInfo.latitude);
        if (_day != -1 && _time != -1)
        {
            ChangeTime(_day, _time);
        }
    }

    public void SetDay(int day)
    {
        _day = day;
        if (_day != -1 && _time != -1)
        {
            ChangeTime(_day, _time);
        }
    }

    public void SetTime(int time)
    {
        _time = time;
        if (_day != -1 && _time != -1)
        {
            ChangeTime(_day, _time);
        }
    }

    void ChangeTime(int day, int partOfDay)
    {
        WeatherDay weatherDay = null;
        WeatherCard card = null;

        topPanel.SetWeather(_data);
        downPanel.SetWeather(_data);
		downPanel.SetDateTime(day, partOfDay);
        _moonPhaseMng.SetMoon(day);
		
        if (_data != null)
        {
			if (_updateElement != null)
				_updateElement.enabled = _data.isLoading();
			
			weatherDay = _data.getDay(day);
            // On a free license day 3 is treated as having no data, so it shows as unknown.
            if (LicenseManager.isFree() && day == 3)
                weatherDay = null;
			
            topPanel.SetWeatherDay(weatherDay);
            downPanel.SetWeatherDay(weatherDay);
            if (weatherDay != null)
            {
				_unknownData.emissionRate = 0;
                // Part of day: 0 morning, 1 day, 2 evening, 3 night; any other value leaves card
                // null.
                switch (partOfDay)
                {
                    case 0:
                        card = weatherDay.morning;
                        break;
                    case 1:
                        card = weatherDay.day;
                        break;
                    case 2:
                        card = weatherDay.evening;
                        break;
                    case 3:
                        card = weatherDay.night;
                        break;
                    default:
                        break;
                }
				// A known day with no card for this part of day still shows the unknown-data
				// particles.
				if (card == null)
					_unknownData.emissionRate = _unknowDataEmisionRate;
				
                topPanel.SetWeatherCard(card);
                _weatherSwitcher.SetWeather(card);
            }
            else
            {
                topPanel.SetWeatherCard(null);
                _weatherSwitcher.SetWeather(null);
                _unknownData.emissionRate = _unknowDataEmisionRate;
            }
        }
        else
        {
			if (_updateElement != null)
				_updateElement.enabled = false;
			
            topPanel.SetWeatherDay(null);
            downPanel.SetWeatherDay(null);
            _weatherSwitcher.SetWeather(null);
			_unknownData.emissionRate = _unknowDataEmisionRate;
        }
        // Positive temperatures get a plus sign and then the unit: 5 becomes "+5" followed by the
        // unit, while 0 and negatives keep their own form.
        if (card != null)
        {
            termometrMesh.gameObject.SetActive(true);
            int temp = card.getTemperche();
            string t = temp.ToString();
            if (card.getTemperche() > 0)
                t = "+" + t;

            t += card.getTempercheEd();

            termometr.text = t;
        }
        else
        {
            termometrMesh.gameObject.SetActive(false);
        }

    }
	/// <summary>
	/// Emission rate for the unknown-data particles while the day or card is missing; a found card
	/// leaves the rate at 0.
	/// </summary>
	public float _unknowDataEmisionRate = 10;
}
