/*
 * Drives the rotating menu. A click toggles showMenu, or runs the current page's main action if it
 * has one. Update then eases a shared position between 0 and 1 that turns each item from 180° to
 * 0° in staggered order. GoToMenu starts a second animation that spins every item a full turn and
 * swaps in the new page's items at its midpoint. Slots beyond the page's item count are hidden.
 */
using UnityEngine;

public class MenuMng : MonoBehaviour {

    public float deltaTime = 0.1f;
    public float totalTime = 2;

	
	public RotationMng[] menuItems;
	public MenuConector[] menuConectors; 
	
	public bool showMenu = false;
	
	public SmoothMover mover_1;
	public SmoothMover mover_2;
	
	private float startPosition = 180;
	private float stopPosition = 0;
	
	public Menu mainMenu;
	
	private Menu curentMenu;
	
	private float position = 0;
	
	public GUIMouseBehavor _mouse;
	public GUIMouseBehavor _menuMouse;
	
	private float velosity = 0;

	private float tmp;
	private float pos;
	
	void Start()
	{
		foreach(RotationMng r in menuItems)
		{
			r.y_angle = startPosition;
		}
		UpdateElements(mainMenu);
		_mouse.clickEvent = click;
        transform.Translate(0,BanerMng.GetBanerDy()/2,0);
	}
	void click()
	{
		if(curentMenu == null || curentMenu.mainAction == null)
		{
			showMenu = !showMenu;
			// Setting menuCahnge to 1 stops any page-change spin while the menu opens or closes.
			menuCahnge = 1 ; 
		}
		else
			curentMenu.mainAction.Run ();
	}
	
	void Update()
	{
		if(showMenu && Input.GetKeyDown(KeyCode.Escape))
				click ();
		
        if((showMenu && position < 1) || (!showMenu && position > 0) )
		{
			if(showMenu)
			{
                if(mover_1 != null)
				mover_1.MoveToIndex(0);
                if(mover_2 != null)
				mover_2.MoveToIndex(0);
			}

			UpdatePos();
			// The menu's own mouse element only takes input once the menu is more than 80% open.
			_menuMouse.enabled = position > 0.8f;
		}

		if(menuCahnge < 1)
		{
			CahngeMenu();
		}
	}
	
	private void UpdatePos()
	{
		position = Mathf.SmoothDamp (position, showMenu ? 1 : 0, ref velosity, totalTime);

		if(showMenu && 1-position < 0.001f)
		{
			position = 1;
		}
		if(!showMenu && position < 0.001f)
		{
			position = 0;
		}
		pos = 0;
		tmp = 0;
		foreach(RotationMng r in menuItems)
		{
			tmp = position - pos;
			// Each item starts deltaTime later and its turn spans 1-(n-1)·deltaTime of the range.
			// With 4 items and deltaTime 0.1, each turn spans 0.7, and the last item starts at 0.3
			// and finishes exactly at 1. This needs (n-1)·deltaTime below 1.
			tmp = Mathf.Clamp(tmp/(1-(menuItems.Length-1) * deltaTime),0,1);
			r.y_angle = startPosition + tmp * (stopPosition - startPosition);
			pos+=deltaTime;
		}
	}
	
	private float menuCahnge = 1;
	private float velosity_2 = 0;
	private Menu targetMenu;
	private Quaternion q;
	
	private void CahngeMenu()
	{
		menuCahnge = Mathf.SmoothDamp(menuCahnge,1, ref velosity_2, totalTime * 2);
		if(1 - menuCahnge < 0.001f)
		{
			menuCahnge = 1;
		}
		// The items are swapped once per transition, when the spin passes halfway; updated blocks
		// repeats until the next GoToMenu.
		if(!updated && menuCahnge > 0.5f)
		{
			updated = true;
			UpdateElements(targetMenu);
		}
		pos = 0;
		tmp = 0;
		foreach(RotationMng r in menuItems)
		{
			tmp = menuCahnge - pos;
			tmp = Mathf.Clamp(tmp/(1-(menuItems.Length-1) * deltaTime),0,1);
			r.y_angle = 0 + tmp * (360);
			pos+=deltaTime;
		}		
	}
	
	private bool updated = false;
	
	public void GoToMenu(Menu m)
	{
		updated = false;
		menuCahnge = 0;
		targetMenu = m;
	}
	
	private void UpdateElements(Menu m)
	{
		if(m != null)
		{
			curentMenu = m;
			int i = 0;
			foreach(RotationMng r in menuItems)
			{
				// menuConectors is indexed in parallel with menuItems; only the active slots are
				// prepared and bound to items.
				r.gameObject.SetActive(i < m.items.Length);
				if(r.gameObject.activeSelf)
				{
					m.items[i].PrepareMenu();
                    menuConectors[i].SetItem(m.items[i]);
				}
				i++;
			}
		}

	}
}
