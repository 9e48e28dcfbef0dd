/// <summary>
/// A screen element that changes with the licence (see LicenseManager.UpdateLicense).
/// </summary>
public interface ILicenseObject
{
    void ExecuteLicense(LicenseType type);
}
