/// <summary>
/// Declares four int enums: condition names in two vocabularies, web update states for city and
/// weather loads, and location states.
/// </summary>
public enum GoogleCondition : int
{
	PARTLY_SUNNY,
	SCATTERED_THUNDERSTORMS,
	SHOWERS,
	SCATTERED_SHOWERS,
	RAIN_AND_SNOW,
	OVERCAST,
	LIGHT_SNOW,
	FREEZING_DRIZZLE,
	CHANCE_OF_RAIN,
	SUNNY,
	CLEAR,
	MOSTLY_SUNNY,
	PARTLY_CLOUDY,
	MOSTLY_CLOUDY,
	CHANCE_OF_STORM,
	RAIN,
	CHANCE_OF_SNOW,
	CLOUDY,
	MIST,
	STORM,
	THUNDERSTORM,
	CHANCE_OF_TSTORM,
	SLEET,
	SNOW,
	ICY,
	DUST,
	FOG,
	SMOKE,
	HAZE,
	FLURRIES,
	LIGHT_RAIN,
	SNOW_SHOWERS,
}

/// <summary>
/// Lower-case single-word names with unknown last, numbered 0 to 19 in declared order.
/// </summary>
public enum UndergroundCondition : int
{
	chanceflurries,
	chancerain,
	chancesleet,
	chancesnow,
	chancetstorms,
	clear,
	cloudy,
    flurries,
    fog,
    hazy,
    mostlycloudy,
    mostlysunny,
    partlycloudy,
    partlysunny,
    sleet,
    rain,
    snow,
    sunny,
    tstorms,
    unknown
}
/// <summary>
/// Explicit values: 0 is the idle state, 1 to 5 cover city loading and 6 to 9 weather loading, each
/// group with progress and error states.
/// </summary>
public enum WebStatus : int
{
	UPDATE_NONE = 0,
	UPDATING_CITY = 1,
	UPDATED_CITY = 2,
	UPDATED_CITY_ERROR = 3,
	UPDATING_CITY_PROGRESS_CHANGE = 4,
	UPDATED_CITY_NOT_FOUND = 5,
    UPDATING_WEATHER = 6,
    UPDATED_WEATHER = 7,
    UPDATED_WEATHER_ERROR = 8,
    UPDATING_WEATHER_PROGRESS_CHANGE = 9,
}

/// <summary>
/// Implicit values 0 to 3: position found or failed, then city name defined or failed.
/// </summary>
public enum LocationStatus : int
{
    PositionFound,
    PositionError,
    CityNameDefine,
    CityNameDefineError
}
