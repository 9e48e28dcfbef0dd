/*
 * Pro purchase popup: the button opens the Pro version URL from application settings, logs an
 * analytics event and hides the popup. Showing it hides the main UI panels and grows it over 0.3
 * seconds; hiding shrinks it to zero.
 */
using UnityEngine.UI;
using UnityEngine;
using Analytics;

public class UIPopUp_BuyPro : BaseUIPopUp
{
	public void OnButtonClick()
	{
		string proVersionURL = ApplicationSettings.Settings.ProVersionURL;

		Application.OpenURL(proVersionURL);

		Analytics.MonoSingleton<Flurry>.Instance.LogEvent("event", new System.Collections.Generic.Dictionary<string, string>(){
				{ "OpenMarket", "Buy Popup"},
			});

		MonoSingleton<UIManager>.Instance.HideActivePopUp();
	}

	public override void OnShowPopup()
	{
		base.OnShowPopup();

		MonoSingleton<UIManager>.Instance.HideUIPanels();
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.3f));
	}

	public override void OnHidePopup()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.3f));
	}
}
