/*
 * Two date styles for JSON; IsoDateFormat is zero and so the default.
 */
namespace AircraftSystems
{
	public enum JsonDateFormat
	{
		IsoDateFormat,
		MicrosoftDateFormat
	}
}
