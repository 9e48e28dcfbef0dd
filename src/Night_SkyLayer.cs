/*
 * Night background layer that takes its colour gradient from user settings and fades a star image
 * in or out. Stars show only when it is night and the night weather card has no cloud or light
 * cloud. Each UpdateBackground restarts the fade, and day-ratio changes tint both the sprite and
 * the stars from one gradient.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Night_SkyLayer : BackgroundSkyLayer
{
	[SerializeField]
	protected RawImage NightStarsSprite;

	protected CloudType NightWeatherDayCloud;

	protected bool IsStarNight =>
		(NightWeatherDayCloud.Equals(CloudType.NoCloud) || NightWeatherDayCloud.Equals(CloudType.Light))
		&& MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.DayTime.Equals(DayTime.Night);

	public override void UpdateBackground()
	{
		base.UpdateBackground();
		DayTimeGradient = MonoSingleton<UserSettings>.Instance.SettingsData.UILayout.BackgroundNight;

		// Without a night card, the cloud type from the previous update is kept.
		if (MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay.GetWeatherCard(DayTime.Night) != null)
		{
			NightWeatherDayCloud =
				MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay.GetWeatherCard(DayTime.Night).CloudType;
		}

		StopAllCoroutines();
		StartCoroutine(LerpStarBackground());

		// Stars that go stay shown until their fade-out ends.
		if (IsStarNight)
		{
			NightStarsSprite.enabled = true;
		}
	}

	private IEnumerator LerpStarBackground()
	{
		float oldColorAlphaValue = NightStarsSprite.color.a;
		float newColorAlphaValue = IsStarNight ? 1 : 0;
		float t = 0.0f;

		do
		{
			t += Time.deltaTime;
			Color newColor = NightStarsSprite.color;
			// Lerp clamps t at 1, so a fade takes about one second; going from alpha 0 to 1, half
			// a second in gives 0.5.
			newColor.a = Mathf.Lerp(oldColorAlphaValue, newColorAlphaValue, t);
			NightStarsSprite.color = newColor;
			yield return new WaitForEndOfFrame();
		} while (Math.Abs(NightStarsSprite.color.a - newColorAlphaValue) > 0.01f);
		// The loop ends once alpha is within 0.01 of its target, and only then are faded-out stars
		// hidden.
		NightStarsSprite.enabled = IsStarNight;
	}

	public override void OnDayRatioChange(float delta)
	{
		_spriteRenderer.color = DayTimeGradient.Evaluate(delta);
		NightStarsSprite.color = DayTimeGradient.Evaluate(delta);
	}
}
