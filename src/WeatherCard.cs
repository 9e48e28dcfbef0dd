using System;
using UnityEngine;

/// <summary>
/// The forecast for one time of day. Kept in °C, hPa and km/h; the Get methods convert into the
/// units of the user's settings. The lower-case members are the older version's names: most are
/// the same values under the older name, and its getters read their units from SettingsMng.
/// </summary>
[Serializable]
public class WeatherCard
{
    /// <summary>
    /// Marks a value the forecast did not give.
    /// </summary>
    public const int VALUE_NONE = -1000;

    private static readonly SpeedUnit[] OLD_SPEED_UNITS = { SpeedUnit.KmH, SpeedUnit.MeterS, SpeedUnit.MilesH, SpeedUnit.FootS };
    private static readonly StrMenu[] OLD_SPEED_NAMES = { StrMenu.kmh, StrMenu.ms, StrMenu.mph, StrMenu.fpsec };
    private static readonly PressureUnit[] OLD_PRESSURE_UNITS = { PressureUnit.psi, PressureUnit.atm, PressureUnit.mmHg, PressureUnit.hPa };
    private static readonly StrMenu[] OLD_PRESSURE_NAMES = { StrMenu.psi, StrMenu.atm, StrMenu.mm_hg, StrMenu.h_pa };

    [SerializeField] private DayTime _dayTime;

    public DateTime Date;
    public int Temperature = VALUE_NONE;
    public float Pressure = VALUE_NONE;
    public int Humidity = VALUE_NONE;
    public string WindDirection = string.Empty;
    public float WindSpeed = VALUE_NONE;
    public float WindGusts;
    public string Description = string.Empty;
    public CloudType CloudType;
    public PrecipitationType PrecipitationType;
    public bool IsLighting;
    public bool IsDay;

    public bool isFog;
    public bool isSuny;
    public int uvIndex;
    public int moonSpace;

    /// <summary>
    /// Morning and Day cards are day cards.
    /// </summary>
    public DayTime DayTime
    {
        get { return _dayTime; }
        set
        {
            _dayTime = value;
            IsDay = value == DayTime.Morning || value == DayTime.Day;
        }
    }

    /// <summary>
    /// 0-5 Night, 6-11 Morning, 12-17 Day, 18-23 Evening.
    /// </summary>
    public void SetCardTime(int hour)
    {
        DayTime = hour < 6 ? DayTime.Night : hour < 12 ? DayTime.Morning : hour < 18 ? DayTime.Day : DayTime.Evening;
    }

    /// <summary>
    /// Thunderstorm symbols (200-232) mean lightning, 741 means fog.
    /// </summary>
    public void CalculateOpenWeatherCondition(string symbolNumber)
    {
        int symbol = int.Parse(symbolNumber);
        IsLighting = symbol >= 200 && symbol <= 232;
        isFog = symbol == 741;
    }

    /// <summary>
    /// Cloud cover in percent: 0 none, to 30 light, to 75 medium, above that storm.
    /// </summary>
    public void CalculateCloudsType(string cloudsPercent)
    {
        float clouds = float.Parse(cloudsPercent);
        CloudType = clouds > 75 ? CloudType.Storm : clouds > 30 ? CloudType.Medium : clouds > 0 ? CloudType.Light : CloudType.NoCloud;
    }

    public WeatherCard Clone()
    {
        return (WeatherCard)MemberwiseClone();
    }

    public int GetTemperature()
    {
        return ConvertTemperature(Temperature, MonoSingleton<UserSettings>.Instance.SettingsData.TemperatureUnit);
    }

    public float GetWind()
    {
        return ConvertWind(WindSpeed, MonoSingleton<UserSettings>.Instance.SettingsData.SpeedUnit);
    }

    public float GetPressure()
    {
        return ConvertPressure(Pressure, MonoSingleton<UserSettings>.Instance.SettingsData.PressureUnit);
    }

    private static int ConvertTemperature(int celsius, TemperatureUnit unit)
    {
        return unit == TemperatureUnit.Fahrenheit ? (int)Math.Round(celsius * 9 / 5f + 32) : celsius;
    }

    /// <summary>
    /// Rounded to one decimal.
    /// </summary>
    private static float ConvertWind(float kmh, SpeedUnit unit)
    {
        float value = kmh;
        switch (unit)
        {
            case SpeedUnit.MeterS: value = kmh / 3.6f; break;
            case SpeedUnit.MilesH: value = kmh / 1.609344f; break;
            case SpeedUnit.FootS: value = kmh / 1.09728f; break;
        }
        return (float)Math.Round(value, 1);
    }

    /// <summary>
    /// hPa and mmHg are whole numbers, psi has two decimals and atm three.
    /// </summary>
    private static float ConvertPressure(float hPa, PressureUnit unit)
    {
        switch (unit)
        {
            case PressureUnit.mmHg: return (float)Math.Round(hPa * 0.750062f);
            case PressureUnit.atm: return (float)Math.Round(hPa / 1013.25f, 3);
            case PressureUnit.psi: return (float)Math.Round(hPa * 0.0145038f, 2);
            default: return (float)Math.Round(hPa);
        }
    }

    #region Older version

    public int temperche { get => Temperature; set => Temperature = value; }
    public DateTime dateOfCard { get => Date; set => Date = value; }
    public DayTime dayPeriod { get => DayTime; set => DayTime = value; }
    public CloudType cloudType { get => CloudType; set => CloudType = value; }
    public PrecipitationType precipitationType { get => PrecipitationType; set => PrecipitationType = value; }
    public bool isLighting { get => IsLighting; set => IsLighting = value; }
    public bool isDay { get => IsDay; set => IsDay = value; }
    public string description { get => Description; set => Description = value; }
    public string windDirection { get => WindDirection; set => WindDirection = value; }
    public int humidity { get => Humidity; set => Humidity = value; }
    public float pressure { get => Pressure; set => Pressure = value; }
    public float windStrong { get => WindSpeed; set => WindSpeed = value; }
    public float windGusts { get => WindGusts; set => WindGusts = value; }

    public void setCardTime(int hour) { SetCardTime(hour); }
    public void setTempercheC(int celsius) { Temperature = celsius; }
    public void setTempercheF(int fahrenheit) { Temperature = (int)Math.Round((fahrenheit - 32) * 5 / 9f); }
    public void setWindInKmh(float kmh) { WindSpeed = kmh; }
    public void setPressureIn_hPa(float hPa) { Pressure = hPa; }

    private static bool IsOldFahrenheit()
    {
        return SettingsMng.instance().getInt(IntValue.TemperatureUnit) != 0;
    }

    /// <summary>
    /// In the older unit setting (IntValue.TemperatureUnit: 0 Celsius, else Fahrenheit); VALUE_NONE
    /// stays VALUE_NONE.
    /// </summary>
    public int getTemperche()
    {
        return Temperature == VALUE_NONE ? VALUE_NONE : ConvertTemperature(Temperature, IsOldFahrenheit() ? TemperatureUnit.Fahrenheit : TemperatureUnit.Celsius);
    }

    public string getTempercheEd()
    {
        return IsOldFahrenheit() ? "°F" : "°C";
    }

    /// <summary>
    /// Null when the forecast gave no pressure. IntValue.PreassureUnit indexes psi, atm, mmHg, hPa.
    /// </summary>
    public string getPressure()
    {
        return Pressure == VALUE_NONE ? null : ConvertPressure(Pressure, OLD_PRESSURE_UNITS[SettingsMng.instance().getInt(IntValue.PreassureUnit)]).ToString();
    }

    public string getPressureUnit()
    {
        return Localizator.GetText(OLD_PRESSURE_NAMES[SettingsMng.instance().getInt(IntValue.PreassureUnit)]);
    }

    /// <summary>
    /// Null when the forecast gave no wind. IntValue.SpeedUnit indexes km/h, m/s, mph, ft/s.
    /// </summary>
    public string getWind()
    {
        return WindSpeed == VALUE_NONE ? null : ConvertWind(WindSpeed, OLD_SPEED_UNITS[SettingsMng.instance().getInt(IntValue.SpeedUnit)]).ToString();
    }

    public string getWindUnit()
    {
        return Localizator.GetText(OLD_SPEED_NAMES[SettingsMng.instance().getInt(IntValue.SpeedUnit)]);
    }

    #endregion
}
