/*
 * Declares a callback type that receives a single Unity Vector3 point.
 */
using UnityEngine;

public delegate void MouseEvent(UnityEngine.Vector3 point);
