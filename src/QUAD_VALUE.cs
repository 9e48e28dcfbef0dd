/// <summary>
/// As a struct it is copied on assignment, and a default instance has every field at 0.
/// </summary>
struct QUAD_VALUE{
	public int     NZ ;//  number of zeroes
	public double XE ,YE ;//  extremum's x, y
	public double ZERO1, ZERO2 ;//   zero points
}
