using UnityEngine;

public class ParentUnmover : MonoBehaviour
{
    public Transform ParentTransform;
    public Vector3 CachedParentPos;

    // Use this for initialization
    protected void Awake()
    {
        ParentTransform = transform.parent;
        CachedParentPos = ParentTransform.position;
    }

    // Update is called once per frame
    public void Update()
    {
        // Acts only on frames where the parent has moved: the child is shifted back by the
        // parent's movement, and the cached position is refreshed for the next comparison.
        if (ParentTransform.position != CachedParentPos)
        {
            transform.position -= ParentTransform.position - CachedParentPos;
            CachedParentPos = ParentTransform.position;
        }
    }
}
