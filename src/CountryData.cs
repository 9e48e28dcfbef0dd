/// <summary>
/// Unity serializes these public fields under their exact names.
/// </summary>
[System.Serializable]
public class CountryData
{
    public string name;
    public string code;
}
