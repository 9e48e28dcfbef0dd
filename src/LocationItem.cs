/*
 * Row view for one location: fills in its city and country texts and tints the favourite icon with
 * the enabled or disabled colour. This class only holds the LocationData and the two buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationItem : MonoBehaviour
{
	public Image FavouriteSprite;
	public Text LocationName;
	public Text CountryName;
	public Button SelectCityButton;
	public Button FavouriteButton;

	public LocationData LocationData;

	public Color EnabledColor;
	public Color DisabledColor;

	public void SetFavourite(bool enabled)
	{
		FavouriteSprite.color = enabled ? EnabledColor : DisabledColor;
	}

	public void SetLocationName(string locationName)
	{
		LocationName.text = locationName;
	}

	public void SetCountryName(string countryName)
	{
		CountryName.text = countryName;
	}
}
