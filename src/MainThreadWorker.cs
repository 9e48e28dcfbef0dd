/*
 * Update runs, every 0.3 seconds of game time, work that the static methods only flag. It first
 * saves the single pending WeatherData, then calls WeatherUpdater.Refresh once if a view update
 * was requested or WeatherMng reports that one is needed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading;

public class MainThreadWorker : MonoBehaviour {
    private static List<ThreadStart> _runList = null;
	
	void Start ()
    {
        if (_runList == null)
        {
            _runList = new List<ThreadStart>();
        }
	}
    float delay = 0;
    static bool isNeedToUpdate = false;
    static WeatherData weatherToSave = null;

    void Update()
    {
        delay += Time.deltaTime;
        if (delay > 0.3f)
        {
            if(WeatherMng.isNeedToUpdate())
            {
                UpdateView();
            }
            delay = 0;

            if (weatherToSave != null)
            {
                weatherToSave.Save();
                weatherToSave = null;
            }
            if(isNeedToUpdate)
            {
                WeatherUpdater.Refresh();
                isNeedToUpdate = false;
            }
        }
    }

    public static void UpdateView()
    {
        isNeedToUpdate = true;
    }

    /// <summary>
    /// Only the latest data is kept, so a second call before the next tick replaces the first.
    /// </summary>
    public static void SaveData(WeatherData dat)
    {
        weatherToSave = dat;
        isNeedToUpdate = true;
    }
}
