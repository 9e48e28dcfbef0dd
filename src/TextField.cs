/*
 * Draws an editable IMGUI text box, also in edit mode; the returned text is stored back so edits
 * persist.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextField : MonoBehaviour {
	
	public Rect position;
	public GUISkin skin;
	
	public string text = "Some text";
	
	// Use this for initialization
	void Start () {
		
	}

	void OnGUI()
	{
		GUI.skin = skin;
		text = GUI.TextField( position, text );


	}
}
