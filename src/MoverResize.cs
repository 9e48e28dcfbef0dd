/*
 * Tells the ParallaxMove on the same object whether the screen is landscape; any orientation other
 * than Portrait counts as landscape.
 */
using UnityEngine;

[RequireComponent(typeof(ParallaxMove))]
public class MoverResize : IScreenResize
{
    ParallaxMove _mover;

    public void Start()
    {
        _mover = (ParallaxMove)GetComponent(typeof(ParallaxMove));
    }

    public override void Resize(ScreenOrientation orientation)
    {
        _mover._isLandscape = !(orientation == ScreenOrientation.Portrait);
    }
}
