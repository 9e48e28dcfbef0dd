/*
 * Records a screen scale of 1 for landscape and 0.7 for portrait; this class does nothing else
 * with the value.
 */
using UnityEngine;

public class WaterDropResize : IScreenResize
{
    public float screenScale = 1;

    public override void Resize(ScreenOrientation orientation)
    {
        if (orientation == ScreenOrientation.Landscape)
        {
            screenScale = 1;
        }
        else
        {
            screenScale = 0.7f;
        }

    }
}
