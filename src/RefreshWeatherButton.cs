/*
 * A press starts the spin, subscribes StopPlayCallback to WeatherManager's load event, requests a
 * refresh and blocks taps on the image; the callback unblocks taps, unsubscribes and stops the
 * spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefreshWeatherButton : LoadingIcon_Animate
{
    public void OnRefreshButtonPress()
    {
        StartAnimation();
        MonoSingleton<WeatherManager>.Instance.OnWeatherDataLoadAction += StopPlayCallback;
        MonoSingleton<WeatherManager>.Instance.RefreshCurrentWeatherForecast();

        LoadingImage.raycastTarget = false;
    }

    public void StopPlayCallback(bool result, WeatherData data)
    {
        LoadingImage.raycastTarget = true;
        MonoSingleton<WeatherManager>.Instance.OnWeatherDataLoadAction -= StopPlayCallback;
        this.StopAnimation();
    }
}
