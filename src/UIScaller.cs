/*
 * At Start, for non-Pro licenses, moves this RectTransform down by 50 units times
 * TopPanelFreeResizer's density factor, which is 100 units at 320 dpi.
 */
using UnityEngine;

public class UIScaller : MonoBehaviour
{
    private RectTransform Transform;

    public void Start()
    {
        Transform=GetComponent<RectTransform>();
        if(!MonoSingleton<LicenseManager>.Instance.IsPro)
        {
            ChangeSize();
        }
    }

    public void ChangeSize()
    {
        float defDefaultDeltaPos = 50;
        defDefaultDeltaPos *= TopPanelFreeResizer.CalculateDPIMulipler();

        Transform.anchoredPosition = new Vector2(Transform.anchoredPosition.x, Transform.anchoredPosition.y - defDefaultDeltaPos);

    }

}
