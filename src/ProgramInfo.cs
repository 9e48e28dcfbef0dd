/*
 * Shows the program name and version and picks the icon texture: index 2 for beta, 1 for free,
 * otherwise 0. Beta is checked first.
 */
using UnityEngine;

public class ProgramInfo : MonoBehaviour
{
	public TextMesh name;
	public TextMesh ver;
	public Renderer icon;
	public Texture[] icons;
	
	void Start()
	{
		name.text = LicenseManager.getProgramName();
		ver.text = LicenseManager.getProgramVer();
		if(LicenseManager.isBeta())
			icon.material.mainTexture = icons[2];
		else if(LicenseManager.isFree())
			icon.material.mainTexture = icons[1];
		else
			icon.material.mainTexture = icons[0];
	}
	
	void Update()
	{
	
	}
}
