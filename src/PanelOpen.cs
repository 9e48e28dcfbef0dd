/*
 * Each click toggles the panel: opening sends both movers to their configured indices, and closing
 * sends both to index 0. isOpen starts true, so the first click closes it.
 */
using UnityEngine;

public class PanelOpen : MonoBehaviour
{
	public SmoothMover mover_1;
	public SmoothMover mover_2;
	public int index_1;
	public int index_2;
	
	public GUIMouseBehavor mouse;
	
	private bool isOpen = true;
	void Start()
	{
		mouse.clickEvent = click;
	}
	
	void click()
	{
		isOpen = !isOpen;
		if(isOpen)
		{
			mover_1.MoveToIndex(index_1);
			mover_2.MoveToIndex(index_2);
		}
		else
		{
			mover_1.MoveToIndex(0);
			mover_2.MoveToIndex(0);
		}
	}
}
