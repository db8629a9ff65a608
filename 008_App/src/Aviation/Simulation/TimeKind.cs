namespace Aviation.Simulation
{
	/// <summary>
	/// Kinds of date-time handling, with Local first at zero.
	/// </summary>
	internal enum TimeKind
	{
		Local,
		Utc,
		Unspecified,
		RoundtripKind
	}
}
