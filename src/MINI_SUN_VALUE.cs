/// <summary>
/// Carries two doubles, DEC and RA, together as one value.
/// </summary>
struct MINI_SUN_VALUE{
	public double DEC;
	public double RA;
}
