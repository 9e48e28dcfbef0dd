using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The highlight under the selected button: it is placed over one of its positions.
/// </summary>
public class MovingImage_Image : MonoBehaviour
{
    public List<RectTransform> Positions;

    /// <summary>
    /// An index with no position hides the highlight.
    /// </summary>
    public void UpdatePosition(int index)
    {
        bool hasPosition = index >= 0 && index < Positions.Count;
        gameObject.SetActive(hasPosition);
        if (hasPosition)
            transform.position = Positions[index].position;
    }
}
