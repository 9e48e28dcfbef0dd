/*
 * Watches the screen width each frame and, when it changes, tells every listener whether the
 * screen is now landscape or portrait.
 */
using UnityEngine;
using System.Collections;

public class ScreenResizeEvent : MonoBehaviour
{
    public float lastScreenWidth;

    public IScreenResize[] listners;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // From its default of 0, the first frame always notifies; a change in height alone is not
        // noticed, and a square screen counts as portrait.
        if (lastScreenWidth != Screen.width)
        {
            lastScreenWidth = Screen.width;
            StartCoroutine("AdjustScale");
        }
    }

    IEnumerator AdjustScale()
    {
        foreach (var item in listners)
        {
            item.Resize(Screen.width > Screen.height ? ScreenOrientation.Landscape : ScreenOrientation.Portrait);
        }

        yield break;
    }
}
