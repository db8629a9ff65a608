/*
 * Chooses no timestamp, a DateTime, or a DateTimeOffset.
 */
namespace AircraftSystems
{
	public enum TimestampKind
	{
		None,
		DateTime,
		DateTimeOffset
	}
}
