/**This enum keeps ids for string values in ValuesKeeper. Exept it values can keed Integer and Boolean*/
public enum StringValue : int
{
	/// <summary>
	/// Ids count up from 0; insert new ones only at the end.
	/// </summary>
	VerName,
	DefineCityName,
	LastCityName,
	ServerVerName
}
