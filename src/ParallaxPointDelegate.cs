/*
 * Callback type that receives the distance a parallax point moved.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public delegate void ParallaxPointDelegate(float deltaMovement);
