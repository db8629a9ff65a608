/*
 * Names two date formats: IsoDateFormat is 0 and MicrosoftDateFormat is 1.
 */
namespace AircraftSystems
{
    public enum DateFormat
    {
        IsoDateFormat,
        MicrosoftDateFormat
    }
}
