/*
 * Mover subclass that adds a day-time-only SetObjectPosition with an empty body.
 */
using BansheeGz.BGSpline.Curve;

public class SunMoveController : HeaventlyBodiesMover
{
    protected void SetObjectPosition(DayTime dayTime)
    {
        
    }
}
