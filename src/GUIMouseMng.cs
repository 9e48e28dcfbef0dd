/*
 * Routes mouse input to GUIMouseBehavor elements. A press captures the first active element in
 * _elements that reports a hit, and drags go to it while the button is held. A release fires a
 * click only if the pointer stayed within _clickArea of the press. OnGUI can draw each element's
 * rectangles through DrawQuad.
 */
using UnityEngine;

public class GUIMouseMng : MonoBehaviour
{
	public GUIMouseBehavor[] _elements;
	public GUIMouseBehavor _currentElement;
	
	public float _clickArea = 10;
	
	
	public Texture2D enabledTex;
	public Texture2D disableedTex;
	
	private Vector3 _startPos = new Vector3(0,0,0);
	
	public bool _showBloks = true;
	
	private DrawMouseRectEvent drawEvent;
	
	void Start()
	{
		// The tolerance is multiplied by ScreenMng.GetDPI() so it is given in screen-independent
		// units.
		_clickArea*=ScreenMng.GetDPI ();
		drawEvent = new DrawMouseRectEvent(DrawQuad);
	}
	void Update ()
	{
		Vector3 mousePos = Input.mousePosition;
		// Input measures y from the bottom; flipping it matches GUI coordinates, which run from
		// the top.
		mousePos.y = Screen.height - mousePos.y;
		if(_currentElement == null)
		{
			if(Input.GetMouseButtonDown(0))
			{
				foreach(GUIMouseBehavor element in _elements)
				{
					GUIMouseBehavor hit = null;
					if(element != null && element.gameObject.activeSelf)
						hit = element.getElement(mousePos);
					if(hit != null)
					{
						_currentElement = hit;
						_startPos = mousePos;
						break;
					}
				}
			}
		}
		else
		{
			if(Input.GetMouseButton(0))
			{
				_currentElement.onDrugEvent(mousePos);
				// Once the pointer moves _clickArea or more from the press, the element is told
				// the click is lost, and the release check below refuses the click too.
				if(Vector3.Distance(_startPos,mousePos) >= _clickArea)
				{
					_currentElement.onClickMissed();
				}
				if(!_currentElement._selected)
				{
					_currentElement = null;
				}
			}
			if(Input.GetMouseButtonUp(0))
			{
				if(Vector3.Distance(_startPos,mousePos) < _clickArea)
				{
					_currentElement.onClickEvent(mousePos);
				}
				_currentElement.onUpEvent(mousePos);
				_currentElement = null;
			}
		}
	}
	public void OnGUI()
	{
		if(_showBloks)
		{
			foreach(GUIMouseBehavor element in _elements)
			{
				if(element != null)
					element.drawElements(drawEvent);
			}
			
		}
	}
	private void DrawQuad(Rect position, bool selected)
	{
		GUI.skin.box.normal.background = selected ? enabledTex : disableedTex;
        GUI.Box( position, GUIContent.none );
	}
}
