// The start's part of the Unity player: the popups' animator controller from the scene. Its "Show"
// and "Hide" states open the popup to full size and shrink it away.
using UnityEngine;

public class PopUpAnimation : MonoBehaviour
{
    private Animator _animator;

    protected void Awake()
    {
        _animator = GetComponent<Animator>();
    }

    protected void Update()
    {
        if (PlayerHost.TakeTrigger(_animator, "Show")) transform.localScale = Vector3.one;
        if (PlayerHost.TakeTrigger(_animator, "Hide")) transform.localScale = Vector3.zero;
    }
}
