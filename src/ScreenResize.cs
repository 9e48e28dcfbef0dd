/*
 * Scales the object to full size in landscape and to 70 percent in x and y otherwise, unless
 * _isActive is false.
 */
using UnityEngine;

public class ScreenResize : IScreenResize
{
    public bool _isActive = true;


    public override void Resize(ScreenOrientation orientation)
    {
        if (_isActive)
        {
            if (orientation == ScreenOrientation.Landscape)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(0.7f, 0.7f, 1);
            }
        }
    }
}
