using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class defines an image as only being enabled or disabled depending in the current license
/// </summary>
public class LicenseImage : MonoBehaviour, ILicenseObject 
{
	public Image Image;
	public LicenseImageContainer[] Sprites;

	protected void Awake()
	{
		MonoSingleton<LicenseManager>.Instance.UpdateLicense += ExecuteLicense;
	}

	public void ExecuteLicense(LicenseType type)
	{
		// First throws when no entry matches the type, so every license type raised needs a
		// container. With duplicates, the first match wins.
		var sprite = Sprites.First((obj) => { return obj.Type.Equals(type); }).Image;
		Image.sprite = sprite;
	}
}

[System.Serializable]
public class LicenseImageContainer
{
	public Sprite Image;
	public LicenseType Type;
}
