/*
 * Holds built-in fallback settings in a lazily created singleton: the first instance() call builds
 * one static Hashtable keyed by the values of four enum types, and the typed getters read it back.
 * Ints are stored as boxed ints, bools as the ints 0 or 1, and longs as decimal strings parsed on
 * every read. A key missing from the table yields 0, null, 0 or false rather than an error.
 */
using UnityEngine;
using System.Collections;


public class DefaultValues
{
    private DefaultValues()
    {

    }
    /// <summary>
    /// Keys of different enum types never collide here, because a boxed enum only equals a boxed
    /// value of the same enum type.
    /// </summary>
    private static System.Collections.Hashtable _values = null;

    static DefaultValues _defValues;

    public static DefaultValues instance()
    {
        if (_defValues == null)
        {
            _defValues = new DefaultValues();
            // Hashtable.Add throws on a key that is already present, so each default may be
            // registered only once.
            _values = new System.Collections.Hashtable();

            _values.Add(IntValue.SelectedBackground, 0);

            _values.Add(IntValue.SelectedColor, 0);

            _values.Add(IntValue.WallpaperTemperaturePos, 1);

            _values.Add(IntValue.UpdatePeriod, 2);

            _values.Add(IntValue.ServerVer, 0);

            _values.Add(IntValue.CurrentVer, 0);

            _values.Add(IntValue.PreassureUnit, 0);

            _values.Add(IntValue.SpeedUnit, 0);

            _values.Add(IntValue.InfoPos, 0);

            _values.Add(IntValue.NavPos, 0);

            _values.Add(IntValue.MaxId, -1);

            _values.Add(IntValue.VerOfLastChangelog, -1);

            _values.Add(IntValue.CurrentWeatherId, -1);
            //--------------------------------------------
            _values.Add(LongValue.TimeOfDemoStart, "0");

            _values.Add(LongValue.TimeOfLastVerUpdate, "0");

            _values.Add(LongValue.TimeOfLastUpdate, "0");
            //-------------------------------------------
            _values.Add(StringValue.ServerVerName, string.Empty);

            _values.Add(StringValue.VerName, string.Empty);

            _values.Add(StringValue.DefineCityName, string.Empty);
            //----------------------------------------

            _values.Add(BoolValue.IsCheckShellSetup, 0);

            _values.Add(BoolValue.IsDemo, 0);

            _values.Add(BoolValue.IsShowFps, 0);

            _values.Add(BoolValue.MoveDayOnSlide, 0);

            _values.Add(BoolValue.ShowClickEffectOnWallpaper, 0);

            _values.Add(BoolValue.IsShowUpdateDialog, 1);

            _values.Add(BoolValue.Is24HourFormat, 1);

            _values.Add(BoolValue.IsWifiUpdateOnly, 0);

            _values.Add(BoolValue.IsFirstStart, 1);

            _values.Add(BoolValue.ShowNotify, 0);

            _values.Add(BoolValue.ShowNotifyOnStart, 1);

            _values.Add(IntValue.TemperatureUnit, 0);

        }

        return _defValues;
    }

    public int getInt(IntValue name)
    {
        if (_values.ContainsKey(name))
        {
            // The stored object must be a boxed int; a value of any other type makes this cast
            // throw.
            return (int)_values[name];
        }

        return 0;

    }

    public string getString(StringValue name)
    {
        if (_values.ContainsKey(name))
        {
            return (string)_values[name];
        }

        return null;
    }

    public long getLong(LongValue name)
    {
        if (_values.ContainsKey(name))
        {
            // A stored "0" parses to 0; a non-numeric string under a LongValue key would make
            // long.Parse throw.
            return long.Parse((string)_values[name]);
        }

        return 0;
    }

    public bool getBool(BoolValue name)
    {
        if (_values.ContainsKey(name))
        {
            // Only exactly 1 counts as true; 0 or any other int is false.
            return (int)_values[name] == 1;
        }
        return false;
    }
}
