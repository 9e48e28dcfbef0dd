/*
 * Lets the user pick a forecast location by typed search or by GPS, showing search results and
 * saved favourites in a fixed pool of reusable LocationItem rows. A valid search hides the rows
 * and asks ProviderManager for cities. The answer reaches OnLocationListUpdate, which restores the
 * controls and fills rows via UpdateCityList, and each filled row then starts a LoadRegion lookup.
 * Picking a row refreshes the weather, records the location and closes the popup on the next
 * OnUpdateUI event.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Text.RegularExpressions;
using Analytics;

public class FindLocation_UIPopUp : BaseUIPopUp
{
	public Button CityListButtonTemplate;
	public FindLocation_InputField FindLocationInputField;
	public RectTransform CityListButtonsContainer;
	public LoadingIcon_Animate LoadingIcon;
	public UIText_Animated FindLocationResultText;
	/// <summary>
	/// Rows reused for every list; its size caps how many results and favourites can show at once.
	/// </summary>
	public List<LocationItem> locationItemsPool;
	public Button GPSButton;

	System.Func<bool, List<LocationData>> OnFindLocationResultAction;

	/// <summary>
	/// Finishing an edit in the input field starts a search. The popup starts hidden at zero scale
	/// until OnShowPopup grows it.
	/// </summary>
	public void Awake()
	{
		FindLocationInputField.AddListenedOnDoneEdit(OnFindCityButtonPress);

		transform.localScale = Vector3.zero;
	}

	public void OnFindCityButtonPress()
	{
		string inputText = FindLocationInputField.GetInputText();

		// NumberOfSymbols Validation
		if (inputText.Length < 3)
		{
			LogCollector.LogMessage("OnFindCityButtonPress Write very short city name < 3 symbols");

			string writeSomethingText = ScriptLocalization.Get("Message/WriteSomething");
			FindLocationResultText.SetText(writeSomethingText);
			FindLocationResultText.StartAnimation();

			return;
		}

		// OnlyEnglish Validation
		if (!(Regex.IsMatch(inputText, @"^[a-zA-Z0-9 ,]*$")))
		{
			LogCollector.LogMessage("OnFindCityButtonPress Write not a-zA-Z0-9 symbols");

			string onlyEnglishText = ScriptLocalization.Get("Message/OnlyEnglishText");
			FindLocationResultText.SetText(onlyEnglishText);
			FindLocationResultText.StartAnimation();
			return;
		}

		ClearCityButtonsList();

		LogCollector.LogMessage("OnFindCityButtonPress " + inputText);

		// OnLocationListUpdate later undoes the spinner and GPS button lock set just below.
		MonoSingleton<ProviderManager>.Instance.GetCityList(inputText, OnLocationListUpdate);
		ShowLoadingSpinner();
		RotationLoadingSpinnger();
		SwitchButtons(false);
	}

	/// <summary>
	/// Coroutine that asks geonames for postal codes by place name. It waits for the request,
	/// parses a non-empty response and logs success. callback(true, null) runs whenever nothing
	/// threw, including on an empty response; on an exception only the failure is logged.
	/// </summary>
	public IEnumerator LookupPostalCode(string name, CityListCallback callback)
	{
		string query = "?placename=" + name;

		string url_link = "http://api.geonames.org/postalCodeLookupJSON" + query + "&username=YOUR_GEONAMES_USERNAME";

		WWW request = new WWW(url_link);

		yield return request;

		try
		{
			if (!string.IsNullOrEmpty(request.text))
			{
				JSONObject jsonObject = new JSONObject(request.text);
				JSONArray geonames = (JSONArray)jsonObject.get("geonames");
				JSONObject first = (JSONObject)geonames.get(0);

				Analytics.MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>(){
				{ "Geonames" , "Successful" },
			    });
			}

			callback(true, null);
		}
		catch (System.Exception e)
		{
			LogCollector.LogException(e);

			Analytics.MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>(){
				{ "Geonames" , "Failed" },
			});
		}
	}


	public void OnGeolocationButtonPress()
	{
		LogCollector.LogMessage("OnAutolocationButtonPress");

		SwitchButtons(false);
		ShowLoadingSpinner();
		RotationLoadingSpinnger();

		MonoSingleton<LocationService>.Instance.TryUpdateLocation(OnGeolocationCallback);
	}

	public void OnGeolocationCallback(string result)
	{
		SwitchButtons(true);

		LogCollector.LogMessage("OnGeolocationCallback. Result: " + result);

		switch (result)
		{
			// Only this case closes the popup; the other three show a localized message and leave
			// it open for another try.
			case "LOCATION_FOUND":

				var LastLat = Input.location.lastData.latitude;
				var LastLon = Input.location.lastData.longitude;

				MonoSingleton<ProviderManager>.Instance.GetWeatherForecastByCoordinates(LastLat, LastLon, MonoSingleton<WeatherManager>.Instance.CallbackToUpdateWeatherData);

				HideLoadingSpinner();
				MonoSingleton<UIManager>.Instance.HideActivePopUp();

				break;

			case "LOCATION_NOTFOUND":

				FindLocationResultText.SetText(ScriptLocalization.Get("Message/LocationNotFound"));
				FindLocationResultText.StartAnimation();

				HideLoadingSpinner();

				break;

			case "SERVICE_TIMEOUT":

				FindLocationResultText.SetText(ScriptLocalization.Get("Message/ServiceTimeout"));
				FindLocationResultText.StartAnimation();

				HideLoadingSpinner();

				break;

			case "SERVICE_DISABLED":

				FindLocationResultText.SetText(ScriptLocalization.Get("Message/ServiceDisabled"));
				FindLocationResultText.StartAnimation();

				HideLoadingSpinner();

				break;
		}
	}

	/// <summary>
	/// Restores the spinner, GPS button and loading icon in every case before setting the result
	/// text. On failure the server-problem text shows and the rows stay hidden. On success the
	/// count is reported: 5 results give "Found 5 locations" and 0 give "Location not found".
	/// </summary>
	public void OnLocationListUpdate(bool result, List<LocationData> resultLocationList)
	{
		FindLocationResultText.StartAnimation();

		HideLoadingSpinner();
		SwitchButtons(true);

		LoadingIcon.StopAnimation();

		if (!result)
		{
			FindLocationResultText.SetText(MonoSingleton<LocalizationWeather>.Instance.GetTextByString("server_problem_text"));
		}

		if (result)
		{
			string messageText = (resultLocationList.Count > 0) ? "Found " + resultLocationList.Count + " locations" : "Location not found";
			FindLocationResultText.SetText(messageText);

			// Called even for an empty list, so saved favourites still appear when nothing
			// matched.
			UpdateCityList(resultLocationList);
		}
	}

	/// <summary>
	/// Fills the row pool in two passes sharing one cursor, it: first the given results, then saved
	/// favourites. A favourite equal to a first-pass result only stars that row; other favourites
	/// take the next free row. Example with 6 rows, results A, B, C and favourites B, D: rows 0 to
	/// 2 get A to C, B stars row 1 with it staying at 3, D fills row 3, and rows 4 and 5 stay
	/// hidden.
	/// </summary>
	public void UpdateCityList(List<LocationData> list)
	{
		// Reset
		foreach (LocationItem locationItem in locationItemsPool)
		{
			locationItem.gameObject.SetActive(false);
		}

		List<LocationData> FavouriteList = MonoSingleton<UserSettings>.Instance.SettingsData.LocationSettingsData.FavouriteLocations;
		List<LocationData> LastList = MonoSingleton<UserSettings>.Instance.SettingsData.LocationSettingsData.LastLocations;

		List<LocationItem> UpdatedItems = new List<LocationItem>();

		var it = 0;
		for (int i = 0; (it < locationItemsPool.Count) && (i < list.Count);  i++, it++)
		{
			// A fresh local per iteration, so each click listener below captures its own location.
			var locationData = list[i];

			LocationItem locationItem = locationItemsPool[it];
			locationItem.LocationData = locationData;
			locationItem.SetCountryName(locationData.Country);
			locationItem.SetLocationName(locationData.Name);
			locationItem.SetFavourite(false);
			locationItem.gameObject.SetActive(true);

			// Rows are reused, so old listeners are cleared first; otherwise one click would also
			// fire handlers for locations shown before.
			locationItem.SelectCityButton.onClick.RemoveAllListeners();
			locationItem.FavouriteButton.onClick.RemoveAllListeners();

			locationItem.SelectCityButton.onClick.AddListener(() => OnSelectCityButtonPress(locationData));
			locationItem.FavouriteButton.onClick.AddListener(() => OnFavouriteButtonPress(locationItem));

			UpdatedItems.Add(locationItem);

			StartCoroutine(LoadRegion(locationItem));
		}

		// Or get favourite location
		for (int i = 0; (it < locationItemsPool.Count) && (i < FavouriteList.Count); it++, i++)
		{
			LocationItem locationItem;
			// Relies on LocationData.Equals to match a result of this pass with a saved favourite;
			// items left from an earlier, longer list are not matched, as their slots may be reused.
			var findItem = UpdatedItems.Find(c => c.LocationData.Equals(FavouriteList[i]));
			
			if (findItem != null)
			{
				findItem.gameObject.SetActive(true);
				findItem.SetFavourite(true);

				UpdatedItems.Add(findItem);
				// The favourite is shown in its result's item, so it takes no slot of its own.
				it--;
			}
			else 
			{
				locationItem = locationItemsPool[it];
				locationItem.LocationData = FavouriteList[i];
				locationItem.SetCountryName(FavouriteList[i].Country);
				locationItem.SetLocationName(FavouriteList[i].Name);
				locationItem.SetFavourite(true);
				locationItem.gameObject.SetActive(true);

				locationItem.SelectCityButton.onClick.RemoveAllListeners();
				locationItem.FavouriteButton.onClick.RemoveAllListeners();

				// Copied to a local because the lambda would otherwise capture the shared loop
				// variable i and read it after the loop has moved on.
				var data = FavouriteList[i];

				locationItem.SelectCityButton.onClick.AddListener(() => OnSelectCityButtonPress(data));
				locationItem.FavouriteButton.onClick.AddListener(() => OnFavouriteButtonPress(locationItem));

				UpdatedItems.Add(locationItem);

				StartCoroutine(LoadRegion(locationItem));
			}
		}

		foreach(var unused in locationItemsPool.Where(c=> !UpdatedItems.Contains(c)))
		{
			unused.gameObject.SetActive(false);
		}	
	}

	/// <summary>
	/// Coroutine that asks geonames for the place nearest the row's coordinates and appends its
	/// adminName1 to the country label as "Country, Region". The location is captured before
	/// waiting so a late answer can be checked against the row's current data. Exceptions are
	/// logged and leave the plain country name.
	/// </summary>
	public IEnumerator LoadRegion(LocationItem locationItem)
	{
		LocationData location = locationItem.LocationData;
		// InvariantCulture keeps a dot as the decimal mark on any device locale, so 48.5 is never
		// sent as 48,5.
		string lat = "?lat=" + locationItem.LocationData.Latitude.ToString(CultureInfo.InvariantCulture);
		string lon = "&lng=" + locationItem.LocationData.Longitude.ToString(CultureInfo.InvariantCulture);

		string url_link = "http://api.geonames.org/findNearbyJSON" + lat + lon + "&username=YOUR_GEONAMES_USERNAME";

		WWW request = new WWW(url_link);

		yield return request;

		try
		{
			if (!string.IsNullOrEmpty(request.text))
			{
				JSONObject jsonObject = new JSONObject(request.text);
				JSONArray geonames = (JSONArray)jsonObject.get("geonames");
				JSONObject first = (JSONObject)geonames.get(0);

				// A later fill may have given the item another location meanwhile.
				if (locationItem.LocationData == location)
					locationItem.SetCountryName(location.Country + ", " + first.get("adminName1"));

				Analytics.MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>(){
					{ "Geonames" , "Successful" },
			    });
			}
		}
		catch (System.Exception e)
		{
			LogCollector.LogException(e);

			Analytics.MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>(){
				{ "Geonames" , "Failed" },
			});
		}
	}

	public void SwitchButtons(bool switchParam)
	{
		GPSButton.interactable = switchParam;
	}

	#region Button Functions

	/// <summary>
	/// Subscribes HidePopUp so the popup closes on the next OnUpdateUI event. Only non-favourites
	/// join the recent list; SaveLocation runs either way.
	/// </summary>
	public void OnSelectCityButtonPress(LocationData locationData)
	{
		MonoSingleton<WeatherManager>.Instance.RefreshCurrentWeatherForecast(locationData);
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += HidePopUp;

		if (!MonoSingleton<UserSettings>.Instance.SettingsData.IsFavouriteLocation(locationData))
		{
			MonoSingleton<UserSettings>.Instance.SettingsData.AddLastLocation(locationData);
		}

		MonoSingleton<UserSettings>.Instance.SaveLocation(locationData);
	}

	/// <summary>
	/// Unsubscribes first so one selection hides the popup once; Hide is invoked by name after 0.2
	/// seconds.
	/// </summary>
	public void HidePopUp()
	{
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI -= HidePopUp;
		Invoke("Hide", 0.2f);
	}

	public void Hide()
	{
		MonoSingleton<UIManager>.Instance.HideActivePopUp();
	}

	/// <summary>
	/// Toggles the row's location in the saved favourites, saves settings, and flips the star to
	/// match.
	/// </summary>
	public void OnFavouriteButtonPress(LocationItem locationItem)
	{
		var isFavourite = MonoSingleton<UserSettings>.Instance.SettingsData.IsFavouriteLocation(locationItem.LocationData);

		if (!isFavourite)
		{
			MonoSingleton<UserSettings>.Instance.SettingsData.LocationSettingsData.FavouriteLocations.Add(locationItem.LocationData);
			MonoSingleton<UserSettings>.Instance.SaveSettingsData();
		}
		else 
		{
			MonoSingleton<UserSettings>.Instance.SettingsData.LocationSettingsData.FavouriteLocations.Remove(locationItem.LocationData);
			MonoSingleton<UserSettings>.Instance.SaveSettingsData();
		}
		locationItem.SetFavourite(!isFavourite);
	}

	#endregion

	public void ClearCityButtonsList()
	{
		foreach (LocationItem locationItem in locationItemsPool)
		{
			locationItem.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// An empty list shows just the saved favourites on opening.
	/// </summary>
	public override void OnShowPopup()
	{
		base.OnShowPopup();

		UpdateCityList(new List<LocationData>());

		BackButton.gameObject.SetActive(true);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "easetype", iTween.EaseType.linear));
	}

	public override void OnHidePopup()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.15f, "easetype", iTween.EaseType.linear));

		BackButton.gameObject.SetActive(false);
		FindLocationInputField.ClearText();
		FindLocationInputField.InputField.DeactivateInputField();
	}

	#region LoadingSpinner

	public void ShowLoadingSpinner()
	{
		iTween.ScaleTo(LoadingIcon.gameObject, new Vector3(1f, 1f, 1f), 1f);
	}

	/// <summary>
	/// Adds -5000 degrees about z over 20 seconds, about 250 degrees per second or nearly 14 turns.
	/// </summary>
	public void RotationLoadingSpinnger()
	{
		iTween.RotateAdd(LoadingIcon.gameObject, iTween.Hash("amount", new Vector3(0f, 0f, -5000f), "time", 20, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// A last quarter turn in half a second, then after a one-second delay the icon shrinks to zero
	/// over half a second.
	/// </summary>
	public void HideLoadingSpinner()
	{
		iTween.RotateAdd(LoadingIcon.gameObject, iTween.Hash("amount", new Vector3(0f, 0f, -90f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(LoadingIcon.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "delay", 1f));
	}

	#endregion
}
