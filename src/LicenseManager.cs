/*
 * Resolves the app's license by matching the running bundle identifier against the license entries
 * in the application settings. The license type is exposed through instance properties and static
 * helpers. The data loads lazily on first access, and Start passes the loaded type to
 * UpdateLicense subscribers.
 */
using UnityEngine;

public class LicenseManager : MonoSingleton<LicenseManager>
{    
	private LicenseData _licenseData;
	
	public System.Action<LicenseType> UpdateLicense;

	public bool IsPro
    {
		get { return LicenseData.LicenseType.Equals(LicenseType.Pro); }
    }

	/// <summary>
	/// Reloads on every read for as long as no matching entry has been found.
	/// </summary>
	public LicenseData LicenseData
	{ get { if(_licenseData==null) LoadLicenseData(); return _licenseData;} }

	public LicenseType LicenseType
	{ get{ return LicenseData.LicenseType; }  }

    public void LoadLicenseData()
	{
		string packageName = Application.bundleIdentifier;
		_licenseData = ApplicationSettings.Settings.LicenseData.Find(c => c.BundleIdentifier.Equals(packageName));
		
	}
	
	public void Start()
	{
		if(UpdateLicense!=null)
			UpdateLicense(_licenseData.LicenseType);
	}

	#region Older version

	public static bool isPro() { return Instance.LicenseType == LicenseType.Pro; }
	public static bool isFree() { return Instance.LicenseType == LicenseType.Free; }
	public static bool isBeta() { return Instance.LicenseType == LicenseType.Beta; }
	public static string getProgramName() { return Application.productName; }
	public static string getProgramVer() { return Application.version; }

	#endregion
}
