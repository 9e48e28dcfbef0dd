/*
 * Logs application pause and focus changes, and quits the application when it is paused while
 * ExitOnPause is set.
 */
using UnityEngine;

public class AppExit : MonoBehaviour {
	
	public bool ExitOnPause = false;
	
	private void onPause(){
		Debug.Log("onPause");
	}
	
	private void onStop(){
		Debug.Log("onStop");
	}
	
	void OnApplicationPause(bool isPause){
		Debug.Log("OnApplicationPause:" + isPause);
		if(isPause && ExitOnPause){
			Application.Quit();
		}
	}
	
	void OnApplicationFocus(bool isFocus){
		Debug.Log("OnApplicationFocus:" + isFocus);
	}
}
