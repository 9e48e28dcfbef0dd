/*
 * Abstract base for components told when an integer position changes.
 */
using UnityEngine;

public abstract class IChangeListner : MonoBehaviour
{
		public abstract void onPositionChange(int newPos);
}
