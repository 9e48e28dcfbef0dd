using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This object implements the dragging to allow the user to change the daytime
/// </summary>
public class DayTimeDrag_UIElement : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	/// <summary>
	/// Total horizontal drag in pixels, summed across all drags. Nothing here resets it.
	/// </summary>
	public float DragLenght;

	public void OnDrag(PointerEventData eventData)
	{
		DragLenght += eventData.delta.x;
		Debug.Log(DragLenght);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{

	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}
}
