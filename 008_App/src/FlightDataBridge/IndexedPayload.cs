namespace FlightDataBridge
{
    /// <summary>The value of an IndexedValue; its layout is in no file, and no code reads it.</summary>
    internal struct IndexedPayload
    {
    }
}
