namespace Annotations
{
	/// <summary>
	/// Traffic pattern legs numbered 0 to 6 in declaration order, with NONE as the default.
	/// </summary>
	internal enum TrafficPatternLeg
	{
		NONE,
		DOWNWIND,
		CROSSWIND,
		SHORT_FINAL,
		FINAL,
		BASE,
		UPWIND
	}
}
