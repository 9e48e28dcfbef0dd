/*
 * Turns horizontal drags into a 0 to 1 position that drives the parallax layers, the day time and
 * the sunrise. The drag handlers only compute current_time and raise changeEvent, while changePos
 * applies a position.
 */
using UnityEngine;
using System.Threading;

public class ParallaxMove : GUIMouseBehavor
{
    public DayTimeChanger _DayChanger;
    public SunriseChange _sunrise;

    public float _speed = 1.0f;

    float startX;

    public float _Pos;
    public bool isMobile;

    public float[] _offset;
    public bool _isLandscape;

    public float time;
    public float current_time;

    public ThreadStart changeEvent;
    public ThreadStart stopChangeEvent;

    public LayerMng _layerMng;



    // Use this for initialization
    void Start()
    {
        downEvent = onDown;
        drugEvent = onDrug;
        upEvent = onUp;
    }

    public void changePos(float newPos)
    {
        time = newPos;
        _Pos = Mathf.Clamp(newPos, 0, 1);

        // Day time runs from 1.35 at position 0 down to 0.45 at position 1, and the unclamped
        // value is passed on.
        _DayChanger.SetDayTime(1 - newPos * 0.9f + 0.35f);

        if (_layerMng != null)
        {
            _layerMng.SetPosition(_Pos);
        }

        if (_sunrise != null)
        {
            _sunrise.setTime(time);
        }

    }

    void onDown(Vector3 pos)
    {
        startX = pos.x;
    }
    void onUp(Vector3 pos)
    {
        if (stopChangeEvent != null)
            stopChangeEvent();
    }

    void onDrug(Vector3 pos)
    {
        // A swipe across a fifth of the screen width changes the time by 1, and dragging left
        // raises it. The result starts from time, which only changePos updates.
        float dx = (startX - pos.x) / Screen.width;
        startX = pos.x;
        current_time = time + dx * 5;
        current_time = Mathf.Clamp(current_time, 0, 1);

        if (changeEvent != null)
            changeEvent();
    }
}
