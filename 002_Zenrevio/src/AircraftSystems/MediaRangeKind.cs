namespace AircraftSystems
{
    /// <summary>
    /// None is zero, the default for an unset field.
    /// </summary>
    internal enum MediaRangeKind
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
