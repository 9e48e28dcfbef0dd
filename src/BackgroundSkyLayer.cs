using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A sky image tinted from the layout's day gradient by the sun's ratio.
/// </summary>
public class BackgroundSkyLayer : MonoBehaviour
{
    [SerializeField]
    protected Image _spriteRenderer;

    protected Gradient DayTimeGradient;

    public virtual void UpdateBackground()
    {
        DayTimeGradient = MonoSingleton<UserSettings>.Instance.SettingsData.UILayout.BackgroundDay;
    }

    public virtual void OnDayRatioChange(float ratio)
    {
        _spriteRenderer.color = DayTimeGradient.Evaluate(ratio);
    }
}
