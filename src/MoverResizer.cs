/*
 * Scales a panel and recomputes its mover's limits: maxPos slides toward firstElementPosition as
 * size shrinks, and the span scales by size.
 */
using UnityEngine;

public class MoverResizer : Resizer
{
	public GameObject panel;
	public SmoothMover mover;
	public float firstElementPosition;
    public float minValue;
    public float maxValue;
	public float size = 1;

	void Start()
	{

	}
	
	public override void SetSize(float size)
	{
		if(panel != null)
			panel.transform.localScale = new Vector3(size,size,1);
		
        // At size 1 the limits are exactly maxValue and minValue.
        mover.maxPos = maxValue + (firstElementPosition - maxValue) * (1 - size);
        mover.minPos = mover.maxPos  - (maxValue - minValue) * size;
        mover.UpdatePosition();
	}
}
