/// <summary>
/// Describes the weather provider: getType returns OpenWeatherMap for every instance, and the name,
/// short name, link and site getters return fixed OpenWeatherMap strings. The static
/// getWeatherProviderTypeById maps ids 0 to 4 to provider types and every other id to None.
/// </summary>
public class WeatherProviderInfo {
	
	private WeatherProviderType  type = WeatherProviderType.OpenWeatherMap;
	
	public WeatherProviderInfo(WeatherProviderType val){
		
	}
	
	public WeatherProviderInfo(){
	}
	
	public WeatherProviderType getType(){
		return type;
	}
	
	public string getShortName(){
		return "OpenWeatherMap";
	}
	
	public string getName(){
		return "OpenWeatherMap";
	}
	
	public string getLink(){
		return "OpenWeatherMap.org";
	}
	
	public string getSite(){
		return "OpenWeatherMap.org";
	}
	
	public static WeatherProviderType getWeatherProviderTypeById(int providerId){
		switch(providerId){
			case 0:
				return WeatherProviderType.Accuweather;				
			case 1:
				return WeatherProviderType.Yr;
			case 2:
				return WeatherProviderType.Google;
			case 3:
				return WeatherProviderType.MyForecast;
			case 4:
				return WeatherProviderType.wUnderground;
			default:
				return WeatherProviderType.None;
		}
	}
}
