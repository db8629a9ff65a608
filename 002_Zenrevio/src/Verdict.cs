/// <summary>
/// Three-way outcome ordered Deny -1, Neutral 0, Accept 1, so Neutral is the default.
/// </summary>
internal enum Verdict
{
	Deny = -1,
	Neutral,
	Accept
}
