/*
 * Central hub for app-wide events: drag start, drag delta, drag end, UI refresh, weather card
 * refresh and popup hide. Listeners subscribe to the public events, and any code fires one through
 * the matching call method, which raises it only when it has subscribers, so a call with none
 * attached does nothing.
 */
using System;
using UnityEngine;

public class GlobalEventSystem : MonoSingleton<GlobalEventSystem>
{
    public event OnSwipeValueHandler OnDrag;
    public event OnSwipeHandler OnStartDrag;
    public event OnSwipeHandler OnEndDrag;
    public event Action OnUpdateUI;
    public event Action OnUpdateWeatherCard;
    public event Action OnPopUpHide;
    
    public delegate void OnSwipeValueHandler(float deltaOffset);
    public delegate void OnSwipeHandler();


    public void CallOnDrag(float deltaOffset)
    {
        if (OnDrag != null)
        {
            OnDrag(deltaOffset);
        }
    }

    /// <summary>
    /// Raises nothing; no event is tied to it.
    /// </summary>
    public void CallWeatherDayChange() { }
    public void OnStartSwipe_Call()
    {
        if (OnStartDrag != null)
        {
            OnStartDrag();
        }
    }

    public void OnEndDrag_Call()
    {
		if (OnEndDrag != null)
		{
			OnEndDrag();
		}
	}

    public void OnUpdateWeatherCard_Call()
    {
        if (OnUpdateWeatherCard != null)
        {
            OnUpdateWeatherCard();
        }
    }

    public void OnUpdateUI_Call()
    {
        if (OnUpdateUI != null)
        {
            OnUpdateUI();
        }
    }

    public void OnPopUpHide_Call()
    {
        if (OnPopUpHide != null)
        {
            OnPopUpHide();
        }
    }

    
}
