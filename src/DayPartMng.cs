/*
 * Shows one part of a day as a weather icon plus a signed temperature, and can hide both.
 */
using UnityEngine;

public class DayPartMng : MonoBehaviour 
{
	public TextMesh tLine;
	public GameObject icon;
	
	public void SetData(WeatherCard card)
	{
		// Both objects are reactivated because HidePanel may have switched them off.
		tLine.gameObject.SetActive(true);
		icon.SetActive(true);
		 
		icon.renderer.material.mainTexture = WeatherIconMng.GetIcon(card);
		
		if(card != null)
		{
			// A temperature of 7 shows "+7°"; zero and negative values show without a plus.
			tLine.text = (card.getTemperche()>0?"+":string.Empty ) +card.getTemperche() + "°";
		}else{
			tLine.text = Localizator.GetText(Str.NA);
		}
	}
	
	public void HidePanel()
	{
		tLine.gameObject.SetActive(false);
		icon.SetActive(false);
	}
}
