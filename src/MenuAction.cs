/*
 * Base for menu actions: the owning item is set on Awake, the clicked connector before each Run,
 * and Prepare runs when the menu is shown.
 */
using UnityEngine;

public class MenuAction : MonoBehaviour {

	protected MenuConector _connector;
	protected MyMenuItem _parrent;
	
	public void SetParrent(MyMenuItem parrent)
	{
		_parrent = parrent;
	}
	public void SetConnector(MenuConector connector)
	{
		_connector = connector;
	}
	
	public virtual void Run()
	{
	}
	public virtual void Prepare()
	{
		
	}
}
