/*
 * Draws a centered GUI button that opens a store link, with a label drawn over the same rect, and
 * under it an optional button that sends a translation request. Layout is computed once in Start,
 * so OnGUI depends on Start having run.
 */
using System;
using UnityEngine;

public class BuyButton : MonoBehaviour {
	
	public float _w = 10f;
	public float _h = 10f;
	
	public String _link = "market://details?id=com.jalnovex.animatedweather";
	
	private Rect _position;
	private Rect _langPosition;
	
	public bool _showTranslate = false;
	
	public GUISkin _skin;

	// Use this for initialization
	void Start () {
		// _w and _h are percentages of the screen; on a 1080-pixel-wide screen, _w 10 gives a
		// 108-pixel button.
		float w = _w*Screen.width/100f;
		float h = _h*Screen.height/100f;
		_position = new Rect((Screen.width - w)/2f, (Screen.height - h)/2f, w, h);
		// Sits below the main button with a gap of 5% of its height and is 60% as tall.
		_langPosition = new Rect((Screen.width - w)/2f, _position.y + h*1.05f, w, h*0.6f); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		GUI.skin = _skin;
		if(GUI.Button(_position, Localizator.GetText(Str.buyPro))){
			Application.OpenURL(_link);
		}
		GUI.Label(_position, Localizator.GetText(Str.justAds));
		
		// Because && short-circuits, the translate button is not drawn at all unless
		// _showTranslate is on and the system language is not English.
		if(_showTranslate && Application.systemLanguage != SystemLanguage.English && GUI.Button (_langPosition, Localizator.GetText(Str.translate_into) + Localizator.GetLangName())){
			Caller.SendTranslate ();
		}
	}
}
