using UnityEngine;

/**This enum keeps ids for long values in ValuesKeeper. Exept it values can keed Integer and string
 * Int and Single type can't keep very large data*/
public enum LongValue : int
{
	/// <summary>
	/// Ids count up from 0; time values are kept as long because int and float lose precision.
	/// </summary>
	TimeOfDemoStart,
	TimeOfLastUpdate,
	TimeOfLastVerUpdate,
}
