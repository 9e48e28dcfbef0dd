/*
 * Computes one scale factor from the screen's size and passes it to every listed Resizer at start
 * and on each orientation change.
 */
using UnityEngine;

public class GUIResizer : IScreenResize
{
	public Resizer[] resizersList;
	public float size;
	private float h_gl = 7.6f;
	private float w_gl = 4.74f;
	
	private float delta = 80;
	
	void Start()
	{
		UpdateSize();
	}
	
	private void UpdateSize()
	{
		delta = Screen.height / h_gl;
		// For a 474×760 screen, delta is 100 and size is 474/(100×4.74) = 1.
		size = Screen.width / (delta * w_gl);
		foreach(Resizer reziser in resizersList)
		{
			reziser.SetSize(size);
		}
	}
	
	public override void Resize(ScreenOrientation orientation)
	{
		UpdateSize();
	}
}
