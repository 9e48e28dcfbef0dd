/// <summary>
/// The lower-case names are the older version's names for the same values.
/// </summary>
public enum CloudType
{
    NoCloud,
    Light,
    Medium,
    Storm,
    none = NoCloud,
    no_cloud = NoCloud,
    light = Light,
    medium = Medium,
    storm = Storm
}
