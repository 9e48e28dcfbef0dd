/*
 * Unity component that holds a pool size and a list of MonoBehaviour objects; it has no behaviour
 * of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIObjectsPool : MonoBehaviour {

	public int Size;
	public List<MonoBehaviour> ObjectsPool;
}
