/*
 * Holds one city's name, identifiers, place names and coordinates; 1000 in latitude and longitude
 * marks an unknown position.
 */
using System;

public class CityInfo {
	
	public string CityName = string.Empty;
	public string AdvancedInfo = string.Empty;
	public string RegionName = string.Empty;
	public string CountryName = string.Empty;
	public string CityID = string.Empty;
	public string Link = string.Empty;
	public float latitude = 1000f;
	public float longitude = 1000f;
	
	public float UTC = 0;
	public bool isAutolocation = false;
	public bool isDemo = false;

	public bool isLocationDefine () {
		// Counts as defined once the summed distance from (1000, 1000) exceeds 1, so a real
		// position such as (0, 0) is defined.
		return Math.Abs(latitude - 1000f) + Math.Abs(longitude - 1000f) > 1f;
	}
	
	/// <summary>
	/// Joins the non-empty values of AdvancedInfo, RegionName and CountryName with ", "; empty,
	/// "Bavaria", "Germany" gives "Bavaria, Germany".
	/// </summary>
	public string getDescription(){
		string result = AdvancedInfo;
		if(RegionName != String.Empty){
			if(result != String.Empty){
				result += ", ";
			}
			result += RegionName;
		}
		if(CountryName != string.Empty){
			if(result != String.Empty){
				result += ", ";
			}
			result += CountryName;
		}
		return result;
	}
	
	public string getCityName(){
		return CityName;
	}
	
	public string getLink(){
		return Link;
	}
	
	public string getCityID(){
		return CityID;
	}
}
