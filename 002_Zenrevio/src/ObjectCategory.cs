/// <summary>
/// AIRPLANE is an alias of AIRCRAFT, so both equal 2 and HELICOPTER becomes 3.
/// </summary>
internal enum ObjectCategory
{
	USER,
	ALL,
	AIRCRAFT,
	AIRPLANE = AIRCRAFT,
	HELICOPTER,
	BOAT,
	GROUND,
	WEAPON
}
