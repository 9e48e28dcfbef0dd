/*
 * Lets the user drag a UI panel along one axis within limits, and eases it to a default or minimum
 * position. At Start it picks a y-axis or x-axis mover from MoveVector. Drag deltas go to that
 * mover. Easing coroutines are started only after StopAllCoroutines, so a new ease replaces the
 * previous one. Only the y-axis mover drags or moves to the limits; the x-axis mover only eases
 * back to its default.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class BaseDraggablePanel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// Compared exactly with (0,1) and (1,0) to choose the mover, so magnitude matters and (0,2)
	/// selects neither.
	/// </summary>
	public Vector2 MoveVector;
	/// <summary>
	/// MinPos may lie above or below MaxPos, because dragging clamps between whichever limit is
	/// smaller and whichever is larger.
	/// </summary>
	public float MaxPos;
	public float DefaultPos;
	public float MinPos;

	private readonly Vector2 YOrientation = new Vector2(0.0f, 1.0f);
	private readonly Vector2 XOrientation = new Vector2(1.0f, 0.0f);

	private BasePanelMover _panelMover;

	/// <summary>
	/// SwitchPanel flips this flag, and HidePanel forces it false so that the next switch eases
	/// back to DefaultPos.
	/// </summary>
	private bool isShow = true;
	private bool isDraggable = true;

	private void Start()
	{
		// Every handler uses the mover, so it must exist before any drag or switch call.
		// Afterwards y is set straight to DefaultPos, whichever axis was chosen.
		SetPanelMover();
		(transform as RectTransform).anchoredPosition = new Vector2((transform as RectTransform).anchoredPosition.x, DefaultPos);
	}

	protected void SetPanelMover()
	{
		if (MoveVector.Equals(YOrientation))
		{
			_panelMover = new PanelYAxisMover(transform as RectTransform, MaxPos, DefaultPos, MinPos);
		}
		if (MoveVector.Equals(XOrientation))
		{
			_panelMover = new PanelXAxisMover(transform as RectTransform, MaxPos, DefaultPos, MinPos);
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Re-reads the inspector limits so that values changed at runtime apply to this drag.
		UpdatePanelMoverValues();
	}

	public void OnDrag(PointerEventData eventData)
	{
		_panelMover.DragPanelToMaxValue(eventData.delta);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// On release, the panel eases back to DefaultPos; an earlier ease is stopped first.
		StopAllCoroutines();
		StartCoroutine(_panelMover.MoveObjectToDefalutValue());
	}

	/// <summary>
	/// Starting from isShow true, the first call eases to MinPos and the second back to DefaultPos;
	/// MaxPos is never a target here.
	/// </summary>
	public void SwitchPanel()
	{
		UpdatePanelMoverValues();
		StopAllCoroutines();

		if (isShow)
		{
			StartCoroutine(_panelMover.MoveObjectToMinValue());
		}
		else
		{
			StartCoroutine(_panelMover.MoveObjectToDefalutValue());
		}

		isShow = !isShow;
	}

	public void HidePanel()
	{
		isShow = false;
		StopAllCoroutines();
		StartCoroutine(_panelMover.MoveObjectToMinValue());
	}

	/// <summary>
	/// The mover keeps its own copies of the limits from construction, so edits to MaxPos, MinPos
	/// or DefaultPos reach it only through this method.
	/// </summary>
	public void UpdatePanelMoverValues()
	{
		_panelMover.MaxPosition = MaxPos;
		_panelMover.MinPosition = MinPos;
		_panelMover.DefaultPosition = DefaultPos;
	}
}

/// <summary>
/// Holds the limits for one panel. MoveToPosition moves y (x for the x-axis mover) by a
/// 10 × deltaTime fraction of the remaining gap each frame; at 60 fps that is about a sixth.
/// </summary>
public abstract class BasePanelMover
{
	protected RectTransform PanelTransform;
	public float MaxPosition;
	public float DefaultPosition;
	public float MinPosition;


	public const float SmoothSpeed = 10.0f;

	protected BasePanelMover(RectTransform panelTransform, float maxPosition, float defaultPosition, float minPosition)
	{
		PanelTransform = panelTransform;
		MaxPosition = maxPosition;
		DefaultPosition = defaultPosition;
		MinPosition = minPosition;
	}

	public virtual void MoveToPosition(float position)
	{
		Vector2 newPosition = PanelTransform.anchoredPosition;
		// Mathf.Lerp clamps its factor to 1, so a frame of 0.1 s or longer jumps straight to the
		// target.
		newPosition.y = Mathf.Lerp(PanelTransform.anchoredPosition.y, position, SmoothSpeed * Time.deltaTime);
		PanelTransform.anchoredPosition = newPosition;
	}

	public abstract void DragPanelToMaxValue(Vector2 deltaMove);
	public abstract IEnumerator MoveObjectToDefalutValue();
	public abstract IEnumerator MoveObjectToMaxValue();
	public abstract IEnumerator MoveObjectToMinValue();
	public abstract void OnEndDrag();
}

public class PanelYAxisMover : BasePanelMover
{
	public PanelYAxisMover(RectTransform panelTransform, float maxPosition, float defaultPosition, float minPosition)
		: base(panelTransform, maxPosition, defaultPosition, minPosition)
	{
	}

	public override void DragPanelToMaxValue(Vector2 deltaMove)
	{
		Vector2 dragPosition = PanelTransform.anchoredPosition;
		dragPosition.y += deltaMove.y;
		// Clamps between the smaller and the larger limit, so swapped limits still work:
		// MinPosition 300 and MaxPosition -100 give a range of -100 to 300.
		dragPosition.y = Mathf.Clamp(dragPosition.y,
			MinPosition > MaxPosition ? MaxPosition : MinPosition,
			MinPosition > MaxPosition ? MinPosition : MaxPosition);

		PanelTransform.anchoredPosition = dragPosition;
	}

	public override void OnEndDrag()
	{
	}

	public override IEnumerator MoveObjectToDefalutValue()
	{
		// The target is read once, so later changes to DefaultPosition don't redirect a running
		// ease. The loop stops within 1 unit of the target without snapping onto it, and steps
		// once per frame after rendering.
		float positionToMove = DefaultPosition;
		while (Mathf.Abs(PanelTransform.anchoredPosition.y - positionToMove) > 1.0f)
		{
			MoveToPosition(positionToMove);
			yield return new WaitForEndOfFrame();
		}
	}

	public override IEnumerator MoveObjectToMaxValue()
	{
		float positionToMove = MaxPosition;
		while (Mathf.Abs(PanelTransform.anchoredPosition.y - positionToMove) > 1.0f)
		{
			MoveToPosition(positionToMove);
			yield return new WaitForEndOfFrame();
		}
	}

	public override IEnumerator MoveObjectToMinValue()
	{
		float positionToMove = MinPosition;
		while (Mathf.Abs(PanelTransform.anchoredPosition.y - positionToMove) > 1.0f)
		{
			MoveToPosition(positionToMove);
			yield return new WaitForEndOfFrame();
		}
	}
}

public class PanelXAxisMover : BasePanelMover
{
	public PanelXAxisMover(RectTransform panelTransform, float maxPosition, float defaultPosition, float minPosition) 
		: base(panelTransform, maxPosition, defaultPosition, minPosition)
	{
	}

	public override void OnEndDrag()
	{
	}

	/// <summary>
	/// Same easing as the base method, but applied to x with y left untouched.
	/// </summary>
	public override void MoveToPosition(float position)
	{
		Vector2 newPosition = PanelTransform.anchoredPosition;
		newPosition.x = Mathf.Lerp(PanelTransform.anchoredPosition.x, position, SmoothSpeed * Time.deltaTime);
		PanelTransform.anchoredPosition = newPosition;
	}

	public override void DragPanelToMaxValue(Vector2 deltaMove)
	{
	}

	/// <summary>
	/// Eases x toward DefaultPosition until it is within 1 unit, one step per frame.
	/// </summary>
	public override IEnumerator MoveObjectToDefalutValue()
	{
		float newposition = DefaultPosition;
		while (Mathf.Abs(PanelTransform.anchoredPosition.x - DefaultPosition) > 1.0f)
		{
			MoveToPosition(newposition);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Ends after one frame without moving the panel, as does the minimum variant below.
	/// </summary>
	public override IEnumerator MoveObjectToMaxValue()
	{
		yield return null;
	}

	public override IEnumerator MoveObjectToMinValue()
	{
		yield return null;
	}
}
