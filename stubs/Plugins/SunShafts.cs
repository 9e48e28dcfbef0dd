// Stands in for Unity's standard image effect SunShafts: a behaviour that is switched on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class SunShafts : MonoBehaviour
	{
	}
}
