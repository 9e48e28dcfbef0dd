/// <summary>
/// A screen element that redraws itself from the current weather and settings.
/// </summary>
public interface IUIUpdatable
{
    void UpdateUI();
}
