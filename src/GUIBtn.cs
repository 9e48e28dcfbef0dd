/*
 * Toggles between two scene objects: Start shows only scene1, and each press of the centred
 * "Change" button, placed at y + 100, swaps which one is active.
 */
using UnityEngine;

public class GUIBtn : MonoBehaviour {

	public int x;
	public int y;
	
	public GameObject scene1, scene2;
    bool firstScene = true;
	
	// Use this for initialization
	void Start () {
        scene1.SetActive(firstScene);
        scene2.SetActive(!firstScene);
	}
	
	void OnGUI () {
		float width = Screen.width/4;
        if (GUI.Button(new Rect((Screen.width - width)/2, y+(100), width, width/4), "Change"))
        {
            firstScene = !firstScene;
            scene1.SetActive(firstScene);
            scene2.SetActive(!firstScene);
        }
	}
}
