using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Executes the Active/disctive license methods in every returned license type
/// </summary>
public class LicenseText : MonoBehaviour, ILicenseObject  
{
	public Text Text;
	public LicenseTextContainer[] Texts;

	protected void Awake()
	{
		MonoSingleton<LicenseManager>.Instance.UpdateLicense += ExecuteLicense;
	}

	public void ExecuteLicense(LicenseType type)
	{
		// Throws when no entry matches the type. With duplicates, the first match wins.
		Text.text = Texts.First((obj) => {return obj.Type.Equals(type); }).Text;
	}
}

[System.Serializable]
public class LicenseTextContainer
{
	public string Text;
	public LicenseType Type;
}
