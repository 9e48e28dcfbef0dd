/*
 * Keeps a stack of open popups along with the shared panels and the preloader. Popups are found by
 * exact type in popUpList, shown on top of the stack and hidden in reverse order. Escape closes
 * the top popup, or opens the quit popup when none is open. The Menu key opens settings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIManager : MonoSingleton<UIManager>
{
    public List<IUIUpdatable> updatableUIElements;
    public List<BaseUIPopUp> popUpList;
    public BaseDraggablePanel TopPanel;
    public BaseDraggablePanel DownPanel;


    private BaseUIPopUp activePopUp;
    private List<BaseUIPopUp> _activePopUps;

    [SerializeField]
    private GameObject UI_Preloader;
    public InformationTicker InformationTicker;

    public void Awake()
    {
        // The list is created before the key listeners are added, because a key press reads it.
        _activePopUps = new List<BaseUIPopUp>();
        MonoSingleton<InputManager>.Instance.AddListener(KeyCode.Escape, HideActivePopUp);        
        MonoSingleton<InputManager>.Instance.AddListener(KeyCode.Menu, ActivatePopUp<SettingsMenu_UIPopUp>);        
    }

    private void SetNewPopUp(BaseUIPopUp newPopUp)
    {
        // A popup that is already on top stays as it is.
        if (activePopUp == newPopUp)
        {
            return;
        }
        if (activePopUp)
        {
            activePopUp.OnHidePopup();
        }
        activePopUp = newPopUp;
        activePopUp.OnShowPopup();
        // A popup is pushed even if it is already lower in the stack, so [A, B] becomes [A, B, A],
        // and closing popups then walks back through B to A.
        _activePopUps.Add(activePopUp);
    }

    public void HideActivePopUp()
    {
        if (_activePopUps.Any())
        {
            _activePopUps.Last().OnHidePopup();
            MonoSingleton<GlobalEventSystem>.Instance.OnPopUpHide_Call();
            LogCollector.LogMessage("PopUp" + _activePopUps.Last().GetType() + " is hidden");

            _activePopUps.RemoveAt(_activePopUps.Count - 1);
            if (_activePopUps.Any())
            {
                activePopUp = _activePopUps.Last();
                activePopUp.OnShowPopup();
            }
            else
            {
                activePopUp = null;
            }
        }
        else
        {
            ActivatePopUp<Quit_UIPopUp>();
        }
    }

    public void ActivatePopUp<T>() where T : BaseUIPopUp
    {
        // Matches the exact runtime type, not subclasses, and First throws when popUpList holds no
        // such popup.
        BaseUIPopUp newPopUp = popUpList.First(c => c.GetType() == typeof(T));
        LogCollector.LogMessage("PopUp" + typeof(T) + " finded and activated");
        SetNewPopUp(newPopUp);
    }

    public void HidePreloader()
    {
        UI_Preloader.gameObject.SetActive(false);
    }

    public void HideUIPanels()
    {
        TopPanel.HidePanel();
        DownPanel.HidePanel();
    }
}
