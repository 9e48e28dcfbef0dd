using UnityEngine;

public class ScreenMng : MonoBehaviour
{
    /// <summary>
    /// Scale relative to 150 dpi, so 300 dpi gives 2. Screen.dpi is 0 when unknown, which gives 1.
    /// </summary>
    public static float GetDPI()
    {
        if (Screen.dpi == 0)
        {
            return 1;
        }
        return Screen.dpi / 150; 
    }

    public GUISkin[] _skin;

    // The skins are shared assets, so they are scaled once however often the scene loads.
    private static bool _skinsScaled;

    // Use this for initialization
    void Start()
    {
        if (_skin != null && !_skinsScaled)
        {
            _skinsScaled = true;
            foreach (var item in _skin)
            {
                // Sizes are multiplied in place and truncated (13 * 1.5 gives 19).
                item.button.fontSize = (int)(item.button.fontSize * GetDPI());
                item.window.fontSize = (int)(item.window.fontSize * GetDPI());
                item.textField.fontSize = (int)(item.textField.fontSize * GetDPI());
                item.toggle.fontSize = (int)(item.toggle.fontSize * GetDPI());
                item.label.fontSize = (int)(item.label.fontSize * GetDPI());


            }
        }
    }
}
