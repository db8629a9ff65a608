namespace GalveVio.Weather
{
    /// <summary>
    /// The forms an observation is written in as METAR text: as received (raw), plain (NORMAL),
    /// in full or without the corrections, as the VATSIM feed writes it, and for an idle station.
    /// </summary>
    public enum MetarFormat
    {
        raw,
        NORMAL,
        full,
        noCorrections,
        vatsim,
        Idle
    }
}
