/*
 * Moves its object along x or y toward a target that follows pointer drags. The object slides
 * smoothly with SmoothDamp and snaps to the nearest stop point when a drag ends. Stop points are
 * percentages of the minPos..maxPos range. Whenever the nearest stop index changes, the listener
 * is notified; every movement frame fires _changeEvent and refreshes the mouse GUI.
 */
using System.Threading;
using UnityEngine;

public class SmoothMover : MonoBehaviour 
{
	public float currentPos = 0;
	public float targetPos = 0;
	/// <summary>
	/// Each entry is a percentage of the range: 0 is minPos and 100 is maxPos.
	/// </summary>
	public float[] stopPoints;
	public GUIMouseBehavor _mouse;
	public ThreadStart _changeEvent;
	public IChangeListner _listner;
	public float minPos = -5f;
	public float maxPos = 5f;
	public bool isHorizontalMove = true;
	public float slideTime = 0.3f;
	/// <summary>
	/// Multiplied by ScreenMng.GetDPI() in Start, then compared with pointer travel. A drag must
	/// pass this distance before it moves anything.
	/// </summary>
	public float _lockMoveDistance = 0;
	
	private float _velosity = 0;
	/// <summary>
	/// Screen height divided by this value gives the pointer distance that equals one world unit of
	/// movement.
	/// </summary>
	private float h_gl = 7.6f;
	private float delta = 80;
	private Vector3 startPoint;
	private Vector3 downPoint;
	private Vector3 dif;
	private bool _lockMove = true;
	
	public void MoveToIndex(int i)
	{
		// Out-of-range indexes larger than the list are ignored and leave the target unchanged.
		if(stopPoints != null && stopPoints.Length > 0 && stopPoints.Length > i)
		{
			// With range -5..5, a stop point of 50 gives 0 and a stop point of 25 gives -2.5.
			targetPos = minPos + stopPoints[i] * (maxPos - minPos) / 100f;
		}
	}
	
	/// <summary>
	/// Starts at -1 so the first index found is always reported; with no stop points the index
	/// stays -1 and nothing is reported.
	/// </summary>
	private int _prevPos = -1;
	public void Start()
	{
		_lockMoveDistance *= ScreenMng.GetDPI();
		
		if(isHorizontalMove)
		{
			currentPos = gameObject.transform.position.x;
		}else{
			currentPos = gameObject.transform.position.y;
		}
		targetPos = currentPos;
		// Snaps the starting target to the stop point nearest the object's current position.
		targetPos = findTarget();
		
		_mouse.downEvent = new MouseEvent(onDown);
		_mouse.drugEvent = new MouseEvent(onDrug);
		_mouse.upEvent = new MouseEvent(onUp);
		if(_listner != null)
		{
			int newPos = findTargetPos();
			if( newPos != _prevPos)
			{
				_prevPos = newPos;
				_listner.onPositionChange(newPos);
			}
		}
	}
	
	/// <summary>
	/// Returns the index of the stop point closest to currentPos. The comparison is strict, so on a
	/// tie the earlier index wins.
	/// </summary>
	private int findTargetPos()
	{
		if(stopPoints == null || stopPoints.Length == 0)
		{
			return -1;
		}
				
		float  target = minPos + stopPoints[0]/100f * (maxPos - minPos);
		int offset = 0;
		int resOffset = 0;
		foreach(float p in stopPoints)
		{
			if( Mathf.Abs(currentPos - target) > Mathf.Abs(currentPos - ( minPos + p*(maxPos - minPos)/100f )))
			{
				target =  minPos + p * (maxPos - minPos)/100f;
				resOffset = offset;
			}
			offset++;
		}
		return resOffset;
	}
	
	private float findTarget()
	{
		if(stopPoints == null || stopPoints.Length == 0)
		{
			// Without stop points the target is left as it is.
			return targetPos;
		}
				
		float  target = minPos + stopPoints[0]/100f * (maxPos - minPos);
		if(isHorizontalMove)
		{
			// Side effect: currentPos is reset from the transform, which is clamped, before the
			// nearest stop is chosen.
			currentPos = gameObject.transform.position.x;
		}else{
			currentPos = gameObject.transform.position.y;
		}
		
		foreach(float p in stopPoints)
		{
			if( Mathf.Abs(currentPos - target) > Mathf.Abs(currentPos - ( minPos + p*(maxPos - minPos)/100f )))
			{
				target =  minPos + p * (maxPos - minPos)/100f;
			}
		}
		return target;
	}
	
	public void UpdatePosition()
	{
		targetPos = findTarget();
	}

	private void onDown(Vector3 pos)
	{
		downPoint = pos;
		startPoint = gameObject.transform.position;
		// Setting the target to the current position halts any ongoing slide as soon as the
		// pointer goes down.
		targetPos = currentPos;
		// Locking is used only when a positive threshold is set.
		_lockMove = _lockMoveDistance > 0;
	}

	private void onDrug(Vector3 pos)
	{
		// For example, a screen height of 760 gives 100 pointer units per world unit.
		delta = Screen.height / h_gl;
		dif = pos - downPoint;
		if(_lockMove)
		{
			if(isHorizontalMove)
			{
				// Once the threshold is passed the lock stays off for the rest of this drag.
				_lockMove = Mathf.Abs(pos.x - downPoint.x) < _lockMoveDistance;
			}else{
				_lockMove = Mathf.Abs(pos.y - downPoint.y) < _lockMoveDistance;
			}
		}
			if(!_lockMove)
			{
				if(isHorizontalMove)
				{
					targetPos = startPoint.x + dif.x/delta;
				}else{
					// On the vertical axis the drag is subtracted, so a growing pointer y lowers
					// the target.
					targetPos = startPoint.y  - dif.y/delta;
				}
			}
	}

	public void Update() 
	{
		// Movement stops once the position is within 0.01 of the target.
		if(Mathf.Abs(targetPos - currentPos) > 0.01f)
		{
			currentPos = Mathf.SmoothDamp(currentPos,targetPos,ref _velosity,slideTime);
			if(_listner != null)
			{
				int newPos = findTargetPos();
				if( newPos != _prevPos)
				{
					_prevPos = newPos;
					_listner.onPositionChange(newPos);
				}
			}
			
			if(isHorizontalMove)
			{
				// Only the transform is clamped; currentPos may go outside the range during a drag
				// until stopDrug clamps it.
				gameObject.transform.position = new Vector3(Mathf.Clamp(currentPos,minPos,maxPos),gameObject.transform.position.y,gameObject.transform.position.z);
			}else{
				gameObject.transform.position = new Vector3(gameObject.transform.position.x,Mathf.Clamp(currentPos,minPos,maxPos),gameObject.transform.position.z);
			}
			if(_changeEvent != null)
			{
				_changeEvent();
			}
			_mouse.UpdateGUI();
		}
	}
	
	public void stopDrug()
	{
		// Clamps the position, snaps the target to the nearest stop and clears the velocity so the
		// slide starts fresh.
		currentPos = Mathf.Clamp(currentPos,minPos,maxPos);
		targetPos = findTarget();
		_velosity = 0;
	}

	private void onUp(Vector3 pos)
	{
		stopDrug();
	}
}
