/*
 * One menu page: its items and an optional action for the main button.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public MyMenuItem[] items;
	public MenuAction mainAction;
}
