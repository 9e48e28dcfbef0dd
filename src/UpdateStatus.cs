/*
 * Six int-backed states: None, Updating, Updated, then three error kinds.
 */
using UnityEngine;

public enum UpdateStatus : int
{
	None,
	Updating,
	Updated,
	InternetError,
	LocationError,
	ParsingError
}
