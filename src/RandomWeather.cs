/*
 * Finds the object named "UniStormSystemEditor" on Awake. Each press of R sets its
 * weatherForecaster to a random integer from 1 to 12.
 */
using UnityEngine;

public class RandomWeather : MonoBehaviour 
{
    GameObject uniStormSystem;
    UniStormWeatherSystem_C uniStormSystemScript;

    void Awake() 
    {
        uniStormSystem = GameObject.Find("UniStormSystemEditor");
        uniStormSystemScript = uniStormSystem.GetComponent<UniStormWeatherSystem_C>();
    }

    void Update ()
	{
        if (Input.GetKeyDown(KeyCode.R)) {
            uniStormSystemScript.weatherForecaster = Random.Range(1, 13);
        }
    }
}
