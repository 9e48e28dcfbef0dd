/*
 * Default resizer: scales the object uniformly in x and y and leaves z at 1.
 */
using UnityEngine;

public class Resizer : MonoBehaviour
{
    public virtual void SetSize(float size)
    {
        transform.localScale = new Vector3(size, size, 1);
    }
}
