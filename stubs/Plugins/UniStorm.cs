// Stands in for UniStorm's weather system component: only the field the scripts set.
using UnityEngine;

public class UniStormWeatherSystem_C : MonoBehaviour
{
	public int weatherForecaster;
}
