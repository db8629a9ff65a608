namespace Annotations
{
	/// <summary>
	/// AIRPLANE = 2 shares the value of AIRCRAFT, so HELICOPTER follows as 3, BOAT as 4, GROUND as
	/// 5 and WEAPON as 6.
	/// </summary>
	internal enum SimObjectType
	{
		USER,
		ALL,
		AIRCRAFT,
		AIRPLANE = 2,
		HELICOPTER,
		BOAT,
		GROUND,
		WEAPON
	}
}
