/*
 * For Free licenses, lowers the draggable panel's max, default and min positions by 50 units
 * scaled by a screen-density factor, which UIScaller also uses.
 */
using UnityEngine;

public class TopPanelFreeResizer : MonoBehaviour
{
    public float BannerHeight;

    #region MonoBehaviour

    public void Awake()
    {
        if (MonoSingleton<LicenseManager>.Instance.LicenseType.Equals(LicenseType.Free))
        {
            ChangePanelPositions();
        }
    }

    #endregion

    public void ChangePanelPositions()
    {        
        float defDefaultDeltaPos = 50;        
        defDefaultDeltaPos *= CalculateDPIMulipler();

        BaseDraggablePanel panel = GetComponent<BaseDraggablePanel>();
        if (panel)
        {
            panel.MaxPos -= defDefaultDeltaPos;
            panel.DefaultPos -= defDefaultDeltaPos;
            panel.MinPos -= defDefaultDeltaPos;

        }
    }

    public static float CalculateDPIMulipler()
    {
        float currentDPI = Screen.dpi;
        float dpiMod = 160;
        if (currentDPI <= 240)
        {
            dpiMod = 100;
        }
        if (currentDPI > 240)
        {
            dpiMod = 160;
        }
        if (currentDPI >= 480)
        {
            dpiMod = 240;
        }
        // At 320 dpi this divides by 160 and gives 2, a 100-unit shift. 200 dpi gives 2 and 240
        // dpi gives 2.4. A dpi of 0 gives 0, so there is no shift.
        return currentDPI / dpiMod;
    }

}
