/*
 * Scrolls the texture of a RawImage on the same GameObject by shifting its UV rectangle every
 * frame while keeping its size. Scrolling starts in Start; StopMove halts it and StartMove begins
 * it again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// This class defines a textures offset movement, may be clouds or whatever
/// </summary>
public class MainTextureOffsetMovement : MonoBehaviour 
{
	public float XSpeed = 0.5f;
	public float YSpeed;

	private Material _material;
	private RawImage RawImage;
	private Vector2 _offset = new Vector2(0.0f, 0.0f);
	private Coroutine _movement;

	private void Start()
	{
		RawImage = gameObject.GetComponent<RawImage>();
		StartMove();
	}

	public void StartMove()
	{
		_movement = StartCoroutine(OffsetMovement());
	}

	public void StopMove()
	{
		// Does nothing if no movement is running.
		if (_movement != null)
		{
			StopCoroutine(_movement);
			_movement = null;
		}
	}

	private IEnumerator OffsetMovement()
	{
		while (true)
		{
			// Nothing moves unless at least one speed is positive; when one is, both speeds are
			// applied, including a negative one.
			if (XSpeed > 0 || YSpeed > 0)
			{
				// Speeds are in UV units per second: XSpeed 0.5 shifts the image by half its width
				// each second.
				_offset.x += Time.deltaTime * XSpeed;
				_offset.y += Time.deltaTime * YSpeed;
				RawImage.uvRect = new Rect(_offset.x, _offset.y, RawImage.uvRect.size.x, RawImage.uvRect.size.y);
			}

			yield return new WaitForEndOfFrame();
		}
	}
}
