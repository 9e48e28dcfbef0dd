/*
 * Base for components that ScreenResizeEvent notifies of orientation; the default Resize does
 * nothing.
 */
using UnityEngine;

public abstract class IScreenResize : MonoBehaviour
{

    public virtual void Resize(ScreenOrientation orientation)
    {

    }

}
