/*
 * Connects Unity scripts to the running Android activity through JNI calls. Start caches the
 * activity object, stores this component in a static field, adds an auto-location city on the
 * first launch and sends the license type to the activity. Each public static method forwards to a
 * private instance method that calls a named Java method on that activity. Until Start has run,
 * every static wrapper does nothing or returns an empty string or false.
 */
using UnityEngine;

public class Caller : MonoBehaviour
{
    AndroidJavaClass _ActivityClass;
    AndroidJavaObject _ActivityObject;
    AndroidJavaClass _MyActivityClass;
    AndroidJavaObject _AdMob;
	
	
    // Use this for initialization
    void Start()
    {
        Debug.Log("Running on Android Device.");
        _ActivityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        _MyActivityClass = new AndroidJavaClass("com.jalnovex.animatedweather.beta.AnimatedWeather");
        // currentActivity is the running activity exposed by UnityPlayer; every later Call goes
        // through this object.
        _ActivityObject = _ActivityClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (LicenseManager.isFree())
        {
            _AdMob = new AndroidJavaObject("com.jalnovex.animatedweather.AdMob");    
        }
        // Assigned before the first-start check, because IsLocationDefine returns false while
        // _instance is null.
        _instance = this;
        
        Debug.Log("Start AW_3D");

        // The flag is cleared before the location check, so this runs only on the first launch
        // even when no position is defined yet.
        if (SettingsMng.instance().getBool(BoolValue.IsFirstStart))
        {
            SettingsMng.instance().setBool(BoolValue.IsFirstStart, false);
            if (IsLocationDefine())
            {
                Debug.Log("Trying add weather: Autolocation");
                CityInfo inf = new CityInfo() { isAutolocation = true, CityName = "Searching..." };
                WeatherMng.AddWeather(inf);
            }
        }
        
		// License code for the activity: 2 by default, 1 for pro, 3 for beta. Beta is checked
		// last, so it wins when both hold.
		int type = 2;
		if (LicenseManager.isPro())
			type = 1;
		if (LicenseManager.isBeta())
			type = 3;
			
		_ActivityObject.Call("SetLicense", type);
        // Runs after the activity is cached, since ReloadLang fetches the localized strings
        // through GetLang.
        Localizator.ReloadLang ();
    }
    private string GetLangInEclipse()
    {
        return _ActivityObject.Call<string>("GetLocalization");
    }

    /// <summary>
    /// Returns the text the activity gives for the current localization; Localizator parses it as
    /// string-resource XML.
    /// </summary>
    public static string GetLang()
    {
        if (_instance != null)
        {
            return _instance.GetLangInEclipse();
        }
        return string.Empty;
    }
		
	
    private void SendMailInEclipse(string msg)
    {
        _ActivityObject.Call("SendMail", msg);
    }

    public static void SendMail(string msg)
    {
        if (_instance != null)
        {
            _instance.SendMailInEclipse(msg);
        }
    }

    private void SendTranslateInEclipse()
    {
        _ActivityObject.Call("SendTranslate", Localizator.GetLangName(), Localizator.GetTranslate());
    }

    public static void SendTranslate()
    {
        if (_instance != null)
        {
            _instance.SendTranslateInEclipse();
        }
    }

    private void SetNotifyEclipse(bool x)
    {
        // The Java side takes an int, so true is sent as 1 and false as 0.
        _ActivityObject.Call("SetNotification", x ? 1 : 0);
    }

    /// <summary>
    /// Sends the stored ShowNotify setting, while SetNotify sends whatever value it is given.
    /// </summary>
    public static void UpdateNotify()
    {
        if (_instance != null)
        {
            _instance.SetNotifyEclipse(SettingsMng.instance().getBool(BoolValue.ShowNotify));
        }
    }

    public static void SetNotify(bool x)
    {
        if (_instance != null)
        {
            _instance.SetNotifyEclipse(x);
        }
    }

    private void SetCurrentWeatherEclipse(int x)
    {
        _ActivityObject.Call("SetCurrentWeather", x);
    }

    public static void SetCurrentWeather(int x)
    {
        if (_instance != null)
        {
            _instance.SetCurrentWeatherEclipse(x);
        }
    }

    private void OpenLocationSet()
    {
        _ActivityObject.Call("OpenLocationSettings");
    }

    public static void OpenLocationSetting()
    {
        if (_instance != null)
        {
            _instance.OpenLocationSet();
        }
    }

    private bool GetIsLocationDefine()
    {
        // The activity answers with an int; only 1 counts as a defined position.
        return _ActivityObject.Call<int>("IsPositionDefine") == 1;
    }

    public static bool IsLocationDefine()
    {
        if (_instance != null)
        {
            return _instance.GetIsLocationDefine();
        }
        return false;
    }

    private void getImgEclipse()
    {
        _ActivityObject.Call("LoadImage");
    }

    public static void ShowImgSelectDialog()
    {
        if (_instance != null)
        {
            _instance.getImgEclipse();
        }
    }

    private string getPath()
    {
        return _ActivityObject.Call<string>("GetPath");
    }

    public static string GetImgPath()
    {
        if (_instance != null)
        {
            return _instance.getPath();
        }
        return string.Empty;
    }

    static Caller _instance = null;
}
