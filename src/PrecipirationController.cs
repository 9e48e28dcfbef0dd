/*
 * Base for effect controllers that update themselves from a weather card passed to
 * UpdateController.
 */
using UnityEngine;

public abstract class PrecipirationController : MonoBehaviour
{
    public PrecipitationType PrecipitationType;
    
	public abstract void UpdateController(WeatherCard weatherCard);
}
