/*
 * Toggles a GameObject's active state and a behaviour's enabled flag on each click from the linked
 * mouse element; either target may be null.
 */
using UnityEngine;

public class GUICheckBox : MonoBehaviour {
	
	public GameObject _obj;
	public MonoBehaviour _behaviour;
	public GUIMouseBehavor _mouse;
	
	// Use this for initialization
	void Start () {
		_mouse.clickEvent = onClick;
	}
	
	private void onClick(){
		if(_obj != null){
			_obj.SetActive(!_obj.activeSelf);
		}
		if(_behaviour != null){
			_behaviour.enabled = !_behaviour.enabled;
		}
	}
}
