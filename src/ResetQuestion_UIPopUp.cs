/*
 * Confirmation for a reset: Yes removes all saved settings and quits the application, No just
 * hides the popup.
 */
using UnityEngine;

public class ResetQuestion_UIPopUp : AnimatedPopUp
{
	public void OnYesButtonClick()
	{
		MonoSingleton<UserSettings>.Instance.RemoveAllSettings();
		Application.Quit();
		MonoSingleton<UIManager>.Instance.HideActivePopUp();
	}
	
	public void OnNoButtonClick()
	{
		MonoSingleton<UIManager>.Instance.HideActivePopUp();
	}
}
