/*
 * Forms a tree of clickable GUI rectangles. Each frame every active node converts its world-based
 * gl_position into screen pixels, children first. getElement finds the node under a point, fires
 * its down event and remembers which child branch was hit, and the drag, up, click and
 * click-missed events then follow that remembered branch down to the selected node.
 */
using UnityEngine;
using System.Threading;

public class GUIMouseBehavor : IScreenResize {
	
	private float h_gl = 7.6f;
	
	private float delta = 80f;
	
	public Rect gl_position;
	protected Rect position = new Rect(0f, 0f, 0f, 0f);
	
	private float _w;
	private float _h;
	
	public bool _disableOnClickMising = false;
	
	public bool _selected;
	
	public GUIMouseBehavor[] elements;
	
	
	private GUIMouseBehavor _subElement;
	
	//Events
	public MouseEvent downEvent;
	public MouseEvent drugEvent;
	public MouseEvent upEvent;
	public ThreadStart clickEvent = null;
	
	public void Update() {
		UpdateGUI();
	}
	
	public void UpdateGUI() {
		foreach(GUIMouseBehavor element in elements){
			if(element != null && element.gameObject.activeSelf && element.enabled){
				element.UpdateGUI();
			}
		}
		
		// Scales world units to pixels; with a screen height of 760, delta is 100.
		delta = Screen.height / h_gl;
		
		// GUI y grows downward, so world y is subtracted; at origin with scale 1, gl_position.x -1
		// lands 100 pixels left of center.
		position.x = (Screen.width / 2) + ((gameObject.transform.position.x + gameObject.transform.lossyScale.x * gl_position.x) * delta);
		position.y = Screen.height / 2 - ((gameObject.transform.position.y + gameObject.transform.lossyScale.y * gl_position.y) * delta);
		position.width = gl_position.width * delta * gameObject.transform.lossyScale.x;
		position.height = gl_position.height * delta * gameObject.transform.lossyScale.y;
	}
	
	public GUIMouseBehavor getElement(Vector3 pos){
		if(gameObject.activeSelf && enabled){
			// Selection is reset on every lookup, so only the latest hit stays selected.
			_selected = false;
			_subElement = null;
			foreach(GUIMouseBehavor element in elements){
				if(element != null && element.gameObject.activeSelf && element.enabled){
					_subElement = element.getElement(pos);
					if(_subElement != null){
						// The first active child that returns a hit wins and later children are
						// not tested.
						break;
					}
				}
			}
			// A hit on this node itself takes precedence over a child hit, but the child branch is
			// still kept for event forwarding.
			if(position.Contains(pos)){
				_selected = true;
				if(downEvent != null){
					downEvent(pos);
				}
				return this;
			}
			return _subElement;
		}
		return null;
	}
	
	public void drawElements(DrawMouseRectEvent drawEvent){
		if(gameObject.activeSelf && enabled){
			drawEvent(position, _selected);
			foreach(GUIMouseBehavor element in elements){
				if(element != null && element.gameObject.activeSelf && element.enabled){
					element.drawElements(drawEvent);
				}
			}
		}
	}
	
	/// <summary>
	/// Forwards only while the remembered child is still selected; otherwise it drops the branch.
	/// This node's own handler runs in either case.
	/// </summary>
	public void onDrugEvent(Vector3 pos){
		if(_subElement != null){
			if(_subElement._selected){
				_subElement.onDrugEvent(pos);
			}else{
				_subElement = null;
			}
		}
		if(drugEvent != null){
			drugEvent(pos);
		}
	}
	
	public void onUpEvent(Vector3 pos){
		if(_subElement != null){
			if(_subElement._selected){
				_subElement.onUpEvent(pos);
			}else{
				_subElement = null;
			}
		}
		if(upEvent != null){
			upEvent(pos);
		}
		// A release always ends the selection for this node.
		_selected = false;
		_subElement = null;
	}
	
	public void onClickEvent(Vector3 pos){
		if(_subElement != null){
			if(_subElement._selected){
				_subElement.onClickEvent(pos);
			}else{
				_subElement = null;
			}
		}
		if(clickEvent != null){
			clickEvent();
		}
	}
	
	public void onClickMissed(){
		if(_subElement != null){
			if(_subElement._selected){
				_subElement.onClickMissed();
			}else{
				_subElement = null;
			}
		}
		// Selection survives a missed click unless _disableOnClickMising is set.
		if(_disableOnClickMising){
			_selected = false;
			_subElement = null;
		}
	
	}
}
