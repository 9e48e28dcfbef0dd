/*
 * Provides localized text from two sources: string tables parsed from language XML assets at
 * Awake, and I2 Localization terms looked up by path. Awake always loads English into the default
 * table. For Russian, Ukrainian or Belarusian system languages it also loads Russian into the
 * local table. Lookups return the local text first, then the English text, and otherwise fall back
 * to the upper-cased key. Unit helpers map enum values to fixed abbreviations, table keys or I2
 * term paths.
 */
using System;
using System.Linq;
using System.Xml;
using I2.Loc;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class LocalizationWeather : MonoSingleton<LocalizationWeather>
{
	public Language[] supportLanguages;
	public SystemLanguage testLanguage;

    private Hashtable defaultTable;
    private Hashtable localTable;

    public void Awake()
    {
        defaultTable = new Hashtable();
        localTable = new Hashtable();

        SystemLanguage currentLanguage = SystemLanguage.English;

        currentLanguage = Application.systemLanguage;
		// Ukrainian and Belarusian devices share the Russian table, and any other language leaves
		// localTable empty, so English is used. supportLanguages needs an entry for each language
		// loaded here, since First throws when none matches.
		if (currentLanguage == SystemLanguage.Russian|| currentLanguage == SystemLanguage.Ukrainian || currentLanguage == SystemLanguage.Belarusian)
		{
			LoadLanguage(supportLanguages.First(c => c.langName.Equals(SystemLanguage.Russian)).xmlAsset.text, localTable);
		}

        LoadLanguage(supportLanguages.First(c => c.langName.Equals(SystemLanguage.English)).xmlAsset.text, defaultTable);
    }

    /// <summary>
    /// Adds each string element's name attribute and inner text to the table. A repeated name makes
    /// Hashtable.Add throw, and an empty or null xml leaves the table untouched.
    /// </summary>
    private void LoadLanguage(string xml, Hashtable hashtable)
    {
        if (xml != string.Empty && xml != null)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList stringNodeList = doc.GetElementsByTagName("string");
            foreach (XmlNode stringNode in stringNodeList)
            {
                string keyName = stringNode.Attributes.GetNamedItem("name").Value;
                string keyValue = stringNode.InnerText;
                hashtable.Add(keyName, keyValue);
            }
        }
    }

    public string GetTextByKey(LocalizationKey key)
    {
        return GetTextByString(key.ToString());
    }

    public string GetLangName()
    {
        return Application.systemLanguage.ToString();
    }

    /// <summary>
    /// A key counts as known only if the English table has it. A key present only in the Russian
    /// table therefore still falls through, and a missing key such as "kmh" comes back as "KMH".
    /// </summary>
    public string GetTextByString(string key)
    {
        if (key != null && defaultTable != null && defaultTable.ContainsKey(key))
        {
            if (localTable.ContainsKey(key))
                return (string)localTable[key];
            else
                return (string)defaultTable[key];
        }
        else
        {
            return key.ToUpperInvariant();
        }
    }

	/// <summary>
	/// Returns fixed abbreviations that are not localized; a value not listed gives an empty
	/// string.
	/// </summary>
	public string GetPressureUnits(PressureUnit unitType)
		{
			var result = string.Empty;
			switch (unitType)
			{
    			case PressureUnit.atm:
    				result = "atm";
    				break;
    			case PressureUnit.hPa:
    				result = "hPa";
    				break;
    			case PressureUnit.mmHg:
    				result = "mmHg";
    				break;
    			case PressureUnit.psi:
    				result = "psi";
    				break;
			}
			return result;
		}

	/// <summary>
	/// Unlike pressure, speed units are read from the string tables, so they follow the device
	/// language.
	/// </summary>
	public string GetSpeedUnits(SpeedUnit unitType)
		{
			var result = string.Empty;
			switch (unitType)
			{
    			case SpeedUnit.KmH:
    				result = GetTextByKey(LocalizationKey.kmh);
    				break;
    			case SpeedUnit.MeterS:
					result = GetTextByKey(LocalizationKey.ms);
    				break;
    			case SpeedUnit.MilesH:
					result = GetTextByKey(LocalizationKey.mph);
    				break;
    			case SpeedUnit.FootS:
					result = GetTextByKey(LocalizationKey.fpsec);
    				break;
			}
			return result;
		}

	public string GetTempteratureUnit(TemperatureUnit unitType)
		{
			var result = string.Empty;
			switch (unitType)
			{
				case TemperatureUnit.Fahrenheit:
    				result = GetTextByString("TemperatureUnit_Fahrenheit");
    				break;
				case TemperatureUnit.Celsius:
    				result = GetTextByString("TemperatureUnit_Celsius");
    				break;
			}
			return result;
    	}

	/// <summary>
	/// Looks up the I2 term named after the enum value, e.g. Celsius gives
	/// "Units/Temperature_Celsius".
	/// </summary>
	public string GetTemperature(TemperatureUnit unit)
	{
		return ScriptLocalization.Get("Units/Temperature_" + unit);
	}

	public string GetSpeed(SpeedUnit unit)
	{
		return ScriptLocalization.Get("Units/Speed_" + unit);
	}

	public string GetPressure(PressureUnit unit)
	{
		return ScriptLocalization.Get("Units/Pressure_" + unit);
	}

	public string GetPanoramaName(string panorama)
	{
		return ScriptLocalization.Get("Panorama/"+panorama);
	}

	public string GetNA()
	{
		return ScriptLocalization.Get("Interface/NA");
	}
}
