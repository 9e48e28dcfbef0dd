/*
 * Gives the ad banner's vertical shift for free builds; in pro builds, or before Awake has set the
 * instance, both getters return 0.
 */
using UnityEngine;

public class BanerMng : MonoBehaviour {
	
	private static BanerMng _instance;
	
	public float dy = -1f;
	
	/// <summary>
	/// Computed once from the screen height when the class is first initialized.
	/// </summary>
	private static float delta = Screen.height / 7.6f;
	
	
	public static float GetBanerDy(){
		if(_instance == null || LicenseManager.isPro()){
			return 0f;
		}
		return _instance.dy;
	}
	
	public static float GetBanerGUIDy(){
		if(_instance == null || LicenseManager.isPro()){
			return 0f;
		}
		// With dy -1 and delta 100 the GUI shift is 100 pixels.
		return - _instance.dy*delta;
	}
	
	void Awake() {
		_instance = this;
		gameObject.SetActive(LicenseManager.isFree());
		
	}
}
