using System;

/// <summary>
/// A place. Two instances are equal when all their values are equal, so favourites and recent
/// places are found and removed by value.
/// </summary>
[Serializable]
public class LocationData
{
    public string Name;
    public string Country;
    public float Latitude;
    public float Longitude;
    public float UTC;

    public override bool Equals(object obj)
    {
        var other = obj as LocationData;
        return other != null && Name == other.Name && Country == other.Country
               && Latitude == other.Latitude && Longitude == other.Longitude && UTC == other.UTC;
    }

    public override int GetHashCode()
    {
        return (Name, Country, Latitude, Longitude, UTC).GetHashCode();
    }
}
