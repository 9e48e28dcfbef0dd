/*
 * Binds one on-screen menu slot to a MyMenuItem: SetItem shows its icon, localized name and value
 * and keeps its action, and a click hands this connector to that action and runs it.
 */
using UnityEngine;

public class MenuConector : MonoBehaviour
{
	public GameObject _icon;
	public TextMesh _name;
	public TextMesh _value;
	
	public RotationMng _rotation;
	public GUIMouseBehavor _mouse;
	
	
	private MenuAction _action;
	
	void Start()
	{
		_mouse.clickEvent = new System.Threading.ThreadStart(Click);
	}
	
	public void SetItem(MyMenuItem item)
	{
		if(item != null)
		{
			
			_action = item.action;
			if(item.icon != null)
			{
				_icon.renderer.material = item.icon;
			}
			_icon.SetActive(item.icon != null);
			_name.text = Localizator.GetText(item.nameVal);
			_value.text = Localizator.GetText(item.val);
		}
	}
	
	private void Click ()
	{
		if(_action != null)
		{
			_action.SetConnector(this);
			_action.Run ();	
		}
	}
}
