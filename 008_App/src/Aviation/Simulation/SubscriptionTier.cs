namespace Aviation.Simulation
{
	/// <summary>
	/// UNKNOWN is last, so it is not the zero default.
	/// </summary>
	internal enum SubscriptionTier
	{
		ACADEMIC,
		PROFESSIONAL,
		PROFESSIONAL_PLUS,
		UNKNOWN
	}
}
