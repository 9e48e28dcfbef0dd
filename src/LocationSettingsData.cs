/*
 * Serializable holder for the current location plus favourite and last location lists, which the
 * constructor creates empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class LocationSettingsData {
	public LocationData CurrentLocation;
  public List<LocationData> FavouriteLocations;
  public List<LocationData> LastLocations;

  public LocationSettingsData() {
    FavouriteLocations = new List<LocationData>();
    LastLocations = new List<LocationData>();
  }
}
