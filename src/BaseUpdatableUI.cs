/*
 * Base for UI components whose refresh runs as a coroutine that each subclass implements.
 */
using System.Collections;
using UnityEngine;

public abstract class BaseUpdatableUI : MonoBehaviour {
    public abstract IEnumerator UpdateUI();
}
