/*
 * Keeps exactly one of two scene objects active; changeScene swaps which one it is, starting with
 * the first.
 */
using UnityEngine;

public class Switcher : MonoBehaviour {

	public GameObject scene1;
	public GameObject scene2;

	private bool firstScene = true;

	// Use this for initialization
	void Start () {
		scene1.SetActive (firstScene);
		scene2.SetActive (!firstScene);
	}

	public void changeScene(){
		firstScene = !firstScene;
		scene1.SetActive (firstScene);
		scene2.SetActive (!firstScene);
	}
}
