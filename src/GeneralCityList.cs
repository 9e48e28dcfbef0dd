/*
 * Collects the city search results of several providers in one ordered list.
 */
using System.Collections.Generic;

public class GeneralCityList
{
	private List<ProviderCityList> cityList = new List<ProviderCityList>();
	
	public GeneralCityList ()
	{
	}
	
	public List<ProviderCityList> getCityList(){
		return cityList;
	}
	
	public void clearCityList(){
		cityList.Clear();
	}
	
	public void addProviderCityList(ProviderCityList new_list){
		// With a pro license a wUnderground list goes to the front; every other list is appended
		// in arrival order.
		if(LicenseManager.isPro() && new_list.getProviderType() == WeatherProviderType.wUnderground){
			cityList.Insert(0, new_list);
		}else{
			cityList.Add(new_list);
		}
	}
}
