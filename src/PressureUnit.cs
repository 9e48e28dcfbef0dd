/// <summary>
/// None (0) means never saved.
/// </summary>
public enum PressureUnit
{
    None = 0,
    atm,
    hPa,
    mmHg,
    psi
}
