/*
 * Starts loading scene index 1 in the background and, while the operation exists, draws a centred
 * label whose trailing dots cycle from one to three. Update measures elapsed time itself from
 * system clock ticks rather than Unity's frame time.
 */
using System;
using UnityEngine;

public class AW_Loader : MonoBehaviour
{
	AsyncOperation ao = null;
    public GUISkin _skin = null;
    Rect pos;
    float time = 0;

    long start_time;
    int dots = 1;
    string loading = "Loading";
    string postfix = ".";
    float delta = 0.1f;

    void Start()
    {
        ao = Application.LoadLevelAsync(1);
        ao.priority = 0;
        pos = new Rect(Screen.width / 2 - 100,
                       Screen.height / 2 - 200,
                       200, 400);
    }

    void Update()
    {
        // Ticks since the previous frame. On the first frame start_time is still 0, so the
        // interval is huge and the dots advance at once.
        float dt = System.DateTime.Now.Ticks - start_time;
        time += dt / TimeSpan.TicksPerSecond;
        start_time = System.DateTime.Now.Ticks;
        if (time > delta)
        {
            time = 0;
            dots++;
            if (dots > 3)
                dots = 1;

            postfix = ".";
            for (int i = 1; i < dots; i++)
                postfix += ".";
        }
    }

    void OnGUI()
	{
        if (ao != null)
        {
            if (_skin != null)
                GUI.skin = _skin;
           
			GUI.Label(pos, loading + postfix);
        }
	}
}
