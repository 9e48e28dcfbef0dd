/*
 * Sends the mover to positionToMove as soon as the button goes down, not on click; the press
 * position is ignored.
 */
using UnityEngine;

public class PositionChanger : MonoBehaviour
{
    public GUIMouseBehavor _mouse;
    public SmoothMover _mover;
    public int positionToMove = -1;

    void Start()
    {
        _mouse.downEvent = Move;
    }

    private void Move(Vector3 pos)
    {
        _mover.MoveToIndex(positionToMove);
    }
}
