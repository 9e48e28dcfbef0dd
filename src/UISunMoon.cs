/*
 * Moves the sun and moon along their curves according to the part of the day of the current
 * weather card, starting from a remembered state. Start subscribes both movers to drag events,
 * subscribes UpdatePositions to card changes, and sets the Morning state as current. Each update
 * picks the transition in the current state that targets the card's part of the day and applies
 * its positions to both movers. It then makes the state for that part of the day current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UISunMoon : BaseUpdatableUI {
    public HeaventlyBodiesMover SunCurveMover;
    public HeaventlyBodiesMover MoonCurveMover;
    public BaseHeaventlyBodyState CurrentState;
    public List<BaseHeaventlyBodyState> BaseHeaventlyBodyState;

    public void Start() {
        GlobalEventSystem.Instance.OnDrag +=
            SunCurveMover.MovePositionByOffset;
        GlobalEventSystem.Instance.OnDrag +=
            MoonCurveMover.MovePositionByOffset;

        GlobalEventSystem.Instance.OnStartDrag +=
            SunCurveMover.StopPlayChangePosition;
        GlobalEventSystem.Instance.OnStartDrag +=
            MoonCurveMover.StopPlayChangePosition;

        GlobalEventSystem.Instance.OnUpdateWeatherCard += UpdatePositions;
        // First throws if the list has no Morning state, so one is required.
        CurrentState = BaseHeaventlyBodyState.First(state => state.StateDayTime.Equals(DayTime.Morning));
    }

    public override IEnumerator UpdateUI() {
        UpdatePositions();
        yield return null;
    }

    public void UpdatePositions() {
        var currentCard = WeatherManager.Instance.CurrentWeatherCard;
        // Without a card, the positions and the state stay as they are.
        if (currentCard == null)
            return;

        // The current state must hold a transition for every part of the day a card can have,
        // otherwise First throws.
        var transition =
            CurrentState.TransitionData.First(data => data.TransitionDayTime.Equals(currentCard.DayTime));

        SunCurveMover.SetObjectPosition(transition.TransitionInfo.SunPosition,
            transition.TransitionInfo.StartSunPosition, transition.TransitionDayTime);
        MoonCurveMover.SetObjectPosition(transition.TransitionInfo.MoonPosition,
            transition.TransitionInfo.StartMoonPosition, transition.TransitionDayTime);

        // The state changes only after the movers, so the next transition starts from this part of
        // the day.
        CurrentState = BaseHeaventlyBodyState.First(state => state.StateDayTime.Equals(currentCard.DayTime));
    }
}
