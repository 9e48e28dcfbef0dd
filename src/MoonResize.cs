/*
 * On each orientation change, asks the Moon component on the same object to update its position.
 */
using UnityEngine;

[RequireComponent(typeof(Moon))]
public class MoonResize : IScreenResize
{
    Moon _moon;

    // Use this for initialization
    void Start()
    {
        _moon = GetComponent<Moon>();
    }

    public override void Resize(ScreenOrientation orientation)
    {
        _moon.UpdatePos();
    }
}
