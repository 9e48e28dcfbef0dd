using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the background chosen in the settings and makes it follow the current card and drags.
/// </summary>
public class BackgroundController : MonoSingleton<BackgroundController>
{
    public ParallaxBackground ParallaxBackground { get; private set; }

    private float _dragOffset;

    protected void Awake()
    {
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateWeatherCard;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateWeatherCard;
        MonoSingleton<GlobalEventSystem>.Instance.OnDrag += OnDrag;
        MonoSingleton<GlobalEventSystem>.Instance.OnEndDrag += OnEndDrag;
    }

    public void Start()
    {
        UpdateBackground();
    }

    /// <summary>
    /// Replaces the shown background with the one named in the user's settings.
    /// </summary>
    public void UpdateBackground()
    {
        ParallaxBackground background = ResourcesManager.LoadBackground(MonoSingleton<UserSettings>.Instance.SettingsData.Background);
        if (ParallaxBackground != null)
        {
            Destroy(ParallaxBackground.gameObject);
        }
        ParallaxBackground = Instantiate(background);
        ParallaxBackground.transform.SetParent(transform, false);
        UpdateWeatherCard();
    }

    /// <summary>
    /// Effects take the current card; sky layers take the sun's ratio for its time of day.
    /// </summary>
    public void UpdateWeatherCard()
    {
        WeatherCard card = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;
        if (card == null)
        {
            return;
        }

        foreach (PrecipirationController controller in ParallaxBackground.PrecipirationControllers)
        {
            controller.UpdateController(card);
        }

        float sunRatio = ApplicationSettings.Settings.SunRatio.First(c => c.DayTime.Equals(card.DayTime)).RatioValue;
        foreach (BackgroundSkyLayer skyLayer in ParallaxBackground.SkyLayers)
        {
            skyLayer.UpdateBackground();
            skyLayer.OnDayRatioChange(sunRatio);
        }
    }

    /// <summary>
    /// Layers are offset by the whole drag so far and go back to their place when it ends.
    /// </summary>
    private void OnDrag(float deltaOffset)
    {
        _dragOffset += deltaOffset;
        MoveLayers(_dragOffset);
    }

    private void OnEndDrag()
    {
        _dragOffset = 0;
        MoveLayers(_dragOffset);
    }

    private void MoveLayers(float offset)
    {
        foreach (ParallaxLayer layer in ParallaxBackground.Layers)
        {
            layer.MoveLayer(offset);
        }
    }
}
