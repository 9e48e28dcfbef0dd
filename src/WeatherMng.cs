/*
 * Static facade over one weather backend, created lazily as AndroidWeatherMng on first use and
 * shared by every member. The selected location is kept as an integer id in SettingsMng under
 * CurrentWeatherId, and a negative value means none is selected. Methods that change the selection
 * or the list refresh the view through MainThreadWorker. GetCurrentWeather resolves the stored id
 * to data and falls back to a cached demo forecast when the list is empty, no id is set or the
 * backend returns null, so callers always receive a WeatherData object.
 */
using System;

public class WeatherMng
{
    /// <summary>
    /// Backend instance, read through the mng property so that it is created on demand.
    /// </summary>
    static IWeatherMng _mng;
    public WeatherMng()
    {
    }
    static WeatherData _demoWeather = null;
    static IWeatherMng mng
    {
        get
        {
            if (_mng == null)
                _mng = new AndroidWeatherMng();
            return _mng;
        }
    }

    /// <summary>
    /// Returns true when any list entry is flagged as auto-location; the list is fetched again from
    /// the backend on each pass of the loop.
    /// </summary>
    public static bool ListContainLocation()
    {
        for (int i = 0; i < mng.GetWeatherList().GetListCount(); i++)
        {
            if (mng.GetWeatherList().GetElementAutolocation(i) == true)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Builds one line per location name, then a line with the minutes since the current weather
    /// was updated; returns an empty string when the list is empty.
    /// </summary>
    public static String GetWeatherListInfo()
    {
        String str = String.Empty;
        WeatherList weatherList = mng.GetWeatherList();
        if (weatherList.GetListCount() == 0)
            return str;
        for (int i = 0; i < weatherList.GetListCount(); i++)
            str = str + weatherList.GetElementName(i) + "\r\n";
        // Integer division of ticks gives whole minutes: 150 seconds since the update gives 2 min.
        // For the demo forecast, the update time is five minutes before the forecast was built.
        str = str + (DateTime.Now.Ticks - GetCurrentWeather()._timeOfUpdate.Ticks) / TimeSpan.TicksPerMinute + " min\r\n";
        return str;
    }

    public static WeatherList GetWeatherList()
    {
        return mng.GetWeatherList();
    }

    /// <summary>
    /// The new id is made current before its update is requested, so the view shows the new entry
    /// right away and again after UpdateWeather.
    /// </summary>
    public static void AddWeather(CityInfo inf)
    {
        int id=mng.AddWeather(inf);
        SetCurrentWeather(id);
        mng.UpdateWeather(id);
        MainThreadWorker.UpdateView();
    }

    public static void RemoveWeather(int weatherId)
    {

        // The stored id is cleared first, so GetCurrentWeather cannot look up the removed entry
        // and returns the demo forecast instead.
        if (SettingsMng.instance().getInt(IntValue.CurrentWeatherId) == weatherId)
            SettingsMng.instance().setInt(IntValue.CurrentWeatherId, -1);

        mng.RemoveWeather(weatherId);
        MainThreadWorker.UpdateView();
    }

    /// <summary>
    /// Stores the id, redraws the view, then passes the same id on to Caller.
    /// </summary>
    public static void SetCurrentWeather(int weatherId)
    {
        SettingsMng.instance().setInt(IntValue.CurrentWeatherId, weatherId);
        MainThreadWorker.UpdateView();
        Caller.SetCurrentWeather(weatherId);
    }

    public static void SetupParams()
    {
        mng.SetupParams();
    }

    public static WeatherData GetCurrentWeather()
    {
        if(mng.GetWeatherList().GetListCount()==0)
            return getDemoWeather();
        
        int weatherId=SettingsMng.instance().getInt(IntValue.CurrentWeatherId);
        if(weatherId<0)
            return getDemoWeather();
        
        WeatherData wd=mng.GetWeather(weatherId);
        if(wd!=null)
            return wd;
        return getDemoWeather();
    }

    /// <summary>
    /// Requests an update only when an id is set; the view is refreshed either way.
    /// </summary>
    public static void UpdateCurrentWeather()
    {
        int weatherId = SettingsMng.instance().getInt(IntValue.CurrentWeatherId);
        if (weatherId >= 0)
            mng.UpdateWeather(weatherId);
        MainThreadWorker.UpdateView();
    }


    /// <summary>
    /// With no selected location there is nothing to update; otherwise the backend decides whether
    /// the data changed.
    /// </summary>
    public static bool isNeedToUpdate()
    {
        int weatherId=SettingsMng.instance().getInt(IntValue.CurrentWeatherId);
        if(weatherId<0)
            return false;
        return mng.IsWeatherChanged(weatherId);
    }



    /// <summary>
    /// Builds a fixed two-day demo forecast once and returns the same cached object on every later
    /// call.
    /// </summary>
    private static WeatherData getDemoWeather()
    {
        if (_demoWeather == null)
        {
            _demoWeather = new WeatherData(new CityInfo() { CityName = "Demo", isDemo = true });
            
            // The update time is taken before date may shift back a day, so it keeps the real time
            // minus five minutes.
            DateTime date = DateTime.Now.AddMinutes(-5);
            _demoWeather._timeOfUpdate = date;
            // Before 07:00 the first day is dated yesterday: at 03:00 on the 10th, the two days
            // are the 9th and the 10th.
            if (date.Hour < 7)
                date = date.AddDays(-1);
            

            // Randomize is called before the explicit values below, so those assignments are the
            // ones kept for the fields they set.
            WeatherDay wd = new WeatherDay();
            wd.date = date;
            wd.Randomize();
            wd.sunrise="06:52";
            wd.sunset="19:35";

            wd.morning.setTempercheF(14);
            wd.morning.cloudType = CloudType.light;
            wd.morning.precipitationType = PrecipitationType.rain_low;
            wd.morning.isLighting = false;
            wd.morning.description = "Demo morning description";

            wd.day.setTempercheF(16);
            wd.day.cloudType = CloudType.no_cloud;
            wd.day.precipitationType = PrecipitationType.rain_low;
            wd.day.isLighting = false;
            wd.day.description = "Demo day description";

            wd.evening.setTempercheF(13);
            wd.evening.cloudType = CloudType.medium;
            wd.evening.precipitationType = PrecipitationType.rain_high;
            wd.evening.isLighting = false;
            wd.evening.description = "Demo evening description";

            wd.night.setTempercheF(9);
            wd.night.cloudType = CloudType.storm;
            wd.night.precipitationType = PrecipitationType.rain_high;
            wd.night.description = "Demo night description";
            wd.night.isLighting = true;

            _demoWeather.setDay(wd);

            // Second demo day, dated one day after the first.
            wd = new WeatherDay();
            wd.date = date.AddDays(1);
            wd.Randomize();
            wd.sunrise = "06:53";
            wd.sunset = "19:34";

            wd.morning.setTempercheF(-4);
            wd.morning.cloudType = CloudType.medium;
            wd.morning.precipitationType = PrecipitationType.snow_low;
            wd.morning.isLighting = false;
            wd.morning.description = "Demo morning description";

            wd.day.setTempercheF(-1);
            wd.day.cloudType = CloudType.light;
            wd.day.precipitationType = PrecipitationType.none;            
            wd.day.description = "Demo day description";
            wd.day.isLighting=false;

            wd.evening.setTempercheF(1);
            wd.sunrise = "06:55";
            wd.sunset = "19:32";
            wd.evening.cloudType = CloudType.medium;
            wd.evening.precipitationType = PrecipitationType.snow_and_rain;
            wd.evening.description = "Demo evening description";
            wd.evening.isLighting = false;
            wd.evening = null;
            

            wd.night.setTempercheF(-5);
            wd.night.cloudType = CloudType.medium;
            wd.night.precipitationType = PrecipitationType.snow_high;
            wd.night.description = "Demo night description";
            wd.night.isLighting = false;

            _demoWeather.setDay(wd);
        }
        return _demoWeather;
    }
}
