/// <summary>
/// One licence entry of ApplicationSettings, chosen by the running bundle identifier.
/// </summary>
[System.Serializable]
public class LicenseData
{
    public string BundleIdentifier;
    public LicenseType LicenseType;
    public string FlurryKey;
}
