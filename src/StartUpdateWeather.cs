/*
 * Asks WeatherMng to refresh the current weather and then disables itself. The request repeats
 * only when the component is enabled again.
 */
using UnityEngine;

public class StartUpdateWeather : MonoBehaviour {
	
	void OnEnable () {
		WeatherMng.UpdateCurrentWeather ();
		enabled = false;
	}
}
