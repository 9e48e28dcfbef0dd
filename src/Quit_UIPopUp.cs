/*
 * Confirms quitting: Yes saves PlayerPrefs and quits, No only hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quit_UIPopUp : AnimatedPopUp
{
    public void OnClickYes()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }

    public void OnClickNo()
    {
        MonoSingleton<UIManager>.Instance.HideActivePopUp();
    }
}
