/*
 * Maps country codes to display names using a list filled from the country JSON that
 * ResourcesManager loads on the first lookup.
 */
using System.Collections.Generic;
using System.Linq;

public static class CountryNamer
{
    public static List<CountryData> countries = new List<CountryData>();
    public static void ResourcesLoad() {
        JSONArray countriesJSONData = ResourcesManager.LoadCountries();
        for (int i = 0; i < countriesJSONData.Count(); i++) {
            JSONObject countryDataJSON = (JSONObject)countriesJSONData.get(i);
            countries.Add(new CountryData
            {
                name = countryDataJSON.get("name") as string,
                code = countryDataJSON.get("code") as string
            });
        }
    }
    public static string TryGetData(string country)
    {
        // Loading depends on the list being empty, so if the resource has no entries it is read
        // again on every call.
        if (!countries.Any()) ResourcesLoad();
        // The input is the default result, so an unknown code comes back unchanged; the first
        // matching entry wins.
        string countryname = country;
        foreach(var data in countries) {
            if (data.code.Equals(country)) {
                countryname = data.name;
                break;
            }
        }
        return countryname;
    }
}
