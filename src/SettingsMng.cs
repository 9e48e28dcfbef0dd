/*
 * Stores typed settings under the name of their enum value and falls back to DefaultValues when a
 * key is missing. A lazily created single instance forwards to an ISettingsMngImp backed by
 * PlayerPrefs. ValuesContainer is an in-memory implementation of the same interface: objects fill
 * it in saveObject, and StandartSettingsMngImp.setData copies it into PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class SettingsMng
{
	private ISettingsMngImp _settingsMngImp;

	private SettingsMng ()
	{
		_settingsMngImp = new StandartSettingsMngImp();
	}

	private static SettingsMng _settingsMng = null;

	/// <summary>
	/// Creates the instance on first use. After dispose, the next call builds a fresh one.
	/// </summary>
	public static SettingsMng instance ()
	{
		if (_settingsMng ==null) {
			_settingsMng = new SettingsMng ();
		}
		return _settingsMng;
	}

	public void setInt(IntValue name, int val)
	{
		_settingsMngImp.setInt (name.ToString (), val);
	}

	public int getInt(IntValue name)
	{
		// The enum name is the stored key, so renaming an enum member orphans its saved value.
		return _settingsMngImp.getInt(name.ToString(),DefaultValues.instance().getInt(name));
	}

	public void setString(StringValue name, string val)
	{
		_settingsMngImp.setString (name.ToString (), val);
	}

	public void setString(string name, string val)
	{
		_settingsMngImp.setString (name, val);
	}
	
	public string getString(StringValue name)
	{
		return _settingsMngImp.getString(name.ToString(),DefaultValues.instance().getString(name));
	}

	public string getString(string name)
	{
		// Returns null when the key is absent.
		return _settingsMngImp.getString(name,null);
	}

	public void setLong(LongValue name, long val)
	{
		// Longs are stored as decimal text under a string key.
		_settingsMngImp.setString (name.ToString (), val.ToString ());
	}
	
	public long getLong(LongValue name)
	{
		string val = _settingsMngImp.getString(name.ToString(),null);
		if (val!=null) {
			// long.Parse throws if the stored text is not a valid integer.
			return long.Parse(val);
		}
		return DefaultValues.instance().getLong(name);
	}
	
	public void setBool(BoolValue name, bool val)
	{
		_settingsMngImp.setInt (name.ToString (), val ? 1 : 0);
	}

	public void setBool(string name, bool val)
	{
		_settingsMngImp.setInt (name, val ? 1 : 0);
	}

	public bool getBool(BoolValue name)
	{
		// -1 marks a missing key. Any stored value other than 1 reads as false.
		int val = _settingsMngImp.getInt (name.ToString (), -1);
		if (val!=-1) {
			return val==1;
		}
		return DefaultValues.instance().getBool(name);
	}

	public bool getBool(string name,bool defaultVal)
	{
		int val = _settingsMngImp.getInt (name.ToString (), -1);
		if (val!=-1) {
			return val==1;
		}
		return defaultVal;
	}

	public void eraseAllData ()
	{
		_settingsMngImp.eraseAllData();
	}

	/// <summary>
	/// Saves, then drops both the backend and the static instance, so the next instance() call
	/// builds new ones.
	/// </summary>
	public void dispose()
	{
		_settingsMngImp.dispose ();
		_settingsMngImp = null;
		_settingsMng = null;
	}

	public void saveObject( ISerializable obj)
	{
		// The object writes its values into a new container, which is then written out in one
		// batch.
		ValuesContainer vc = obj.getData (null, string.Empty);
		_settingsMngImp.setData (vc);
	}

	public bool restoreObject( ISerializable obj)
	{
		try {
			// Any exception from restoring is reported as false.
			return obj.restoreObject (_settingsMngImp, string.Empty);
		} catch {
			return false;
		}
	}
}

public class StandartSettingsMngImp : ISettingsMngImp
{
	public StandartSettingsMngImp ()
	{
	}
	
	/// <summary>
	/// Each setter saves to disk straight away.
	/// </summary>
	public void setInt(string name, int val)
	{
		PlayerPrefs.SetInt (name, val);
		PlayerPrefs.Save ();
	}
	
	public int getInt(string name, int defaultValue)
	{
		if (PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetInt (name);
		}
		return defaultValue;
	}
	
	public void setFloat(string name, float val)
	{
		PlayerPrefs.SetFloat (name, val);
		PlayerPrefs.Save ();
	}
	
	public float getFloat(string name, float defaultval)
	{
		if (PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetFloat (name);
		}
		return defaultval;
	}
	
	public void setString(string name, string val)
	{
		PlayerPrefs.SetString (name, val);
		PlayerPrefs.Save ();
	}
	
	public string getString(string name, string defaultval)
	{
		if (PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetString (name);
		}
		return defaultval;
	}

	public void setData(ValuesContainer values)
	{
		// Values are cast back to the type of each table, so a container whose tables hold other
		// types throws here.
		System.Collections.Hashtable ints = values.getIntValues();
		foreach (string key in ints.Keys) {
			PlayerPrefs.SetInt(key,(int)ints[key]);
		}

		System.Collections.Hashtable floats = values.getFloatValues();
		foreach(string key in floats.Keys){
			PlayerPrefs.SetFloat(key,(float)floats[key]);
		}

		System.Collections.Hashtable strings = values.getStringValues();
		foreach(string key in strings.Keys){
			PlayerPrefs.SetString(key,(string)strings[key]);
		}

		// Saves once after all the writes.
		PlayerPrefs.Save ();
	}

	public void delInt(string name)
	{
		PlayerPrefs.DeleteKey(name);
	}

	public void delFloat(string name)
	{
		PlayerPrefs.DeleteKey(name);
	}

	public void delString(string name)
	{
		PlayerPrefs.DeleteKey(name);
	}

	public void eraseAllData()
	{
		PlayerPrefs.DeleteAll ();
	}

	public void dispose()
	{
		PlayerPrefs.Save ();
	}
}

/// <summary>
/// An in-memory settings store split into int, string and float tables. Hashtable.Add throws
/// ArgumentException on a key already present, so each name can be set only once per container.
/// </summary>
public class ValuesContainer : ISettingsMngImp
{
	private System.Collections.Hashtable _int;
	private System.Collections.Hashtable _string;
	private System.Collections.Hashtable _float;

	public ValuesContainer ()
	{
		_int = new System.Collections.Hashtable ();
		_string = new System.Collections.Hashtable ();
		_float = new System.Collections.Hashtable ();
	}

	public void setLong(string name, long val)
	{
		// A long shares the string table, so getString on the same name returns its digits.
		_string.Add (name, val.ToString ());
	}
	
	public long getLong(string name, long defaultValue)
	{
		if (_string.ContainsKey(name)) {
			return long.Parse((string)_string[name]);
		}
		return defaultValue;
		
	}

	public void setBool(string name, bool val)
	{
		// A bool shares the int table as 1 or 0.
		_int.Add (name, val ? 1 : 0);
	}
	
	public bool getBool(string name, bool defaultValue)
	{
		if (_int.ContainsKey(name)) {
			return (int)_int[name]==1;
		}
		return defaultValue;
	}

	//ISettingsMngImp
	public void setInt(string name, int val)
	{
		_int.Add (name, val);
	}
	
	public int getInt(string name, int defaultValue)
	{
		if (_int.ContainsKey(name)) {
			return (int)_int[name];
		}
		return defaultValue;
	}
	
	public void setFloat(string name, float val)
	{
		_float.Add (name, val);
	}
	
	public float getFloat(string name, float defaultValue)
	{
		if (_float.ContainsKey(name)) {
			return (float)_float[name];
		}
		return defaultValue;
	}
	
	public void setString(string name, string val)
	{
		_string.Add (name, val);
	}
	
	public string getString(string name, string defaultValue)
	{
		if (_string.ContainsKey(name)) {
			return (string)_string[name];
		}
		return defaultValue;
	}

	public void delInt(string name)
	{
		_int.Remove (name);
	}
	
	public void delFloat(string name)
	{
		_float.Remove (name);
	}
	
	public void delString(string name)
	{
		_string.Remove (name);
	}
	
	public void eraseAllData()
	{
		_int.Clear ();
		_float.Clear ();
		_string.Clear ();
	}
	
	public void dispose()
	{
		eraseAllData ();
	}

	/// <summary>
	/// These return the live tables, not copies.
	/// </summary>
	public System.Collections.Hashtable getIntValues()
	{
		return _int;
	}

	public System.Collections.Hashtable getStringValues()
	{
		return _string;
	}

	public System.Collections.Hashtable getFloatValues()
	{
		return _float;
	}

	/// <summary>
	/// Merges another container; a key present in both throws.
	/// </summary>
	public void setData(ValuesContainer values)
	{
		foreach(string key in values.getIntValues().Keys)
		{
			_int.Add(key,values.getIntValues()[key]);
		}

		foreach(string key in values.getStringValues().Keys)
		{
			_string.Add(key,values.getStringValues()[key]);
		}

		foreach(string key in values.getFloatValues().Keys)
		{
			_float.Add(key,values.getFloatValues()[key]);
		}
	}

	/// <summary>
	/// The container is itself its data.
	/// </summary>
	public ValuesContainer getData()
	{
		return this;
	}

}
