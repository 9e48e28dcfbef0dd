using System.Collections.Generic;

/// <summary>
/// This receives the outcome flag and the matching locations of a city search.
/// </summary>
public delegate void CityListCallback(bool result, List<LocationData> locations);
