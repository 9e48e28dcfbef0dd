/*
 * Declares a callback type taking a Unity Rect and a selected flag.
 */
using UnityEngine;

public delegate void DrawMouseRectEvent(UnityEngine.Rect pos, bool selected);
