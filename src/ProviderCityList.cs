/*
 * Pairs one provider's info with the cities it returned.
 */
using System.Collections.Generic;

public class ProviderCityList
{

	private List<CityInfo> cityList;
	
	private WeatherProviderInfo _info;
	
	public ProviderCityList(WeatherProviderInfo info){
		_info = info;
	}
	
	public WeatherProviderInfo getProviderInfo(){
		return _info;
	}
	
	public WeatherProviderType getProviderType(){
		return _info.getType();
	}
	
	public int getSize(){
		// The list stays null until setCityList, so this reports 0 while getCityInfoList returns
		// null.
		return cityList == null ? 0 : cityList.Count;
	}
	
	public List<CityInfo> getCityInfoList(){
		return cityList;
	}
	
	public void setCityList(List<CityInfo> newCityList){
		cityList = newCityList;
	}
}
