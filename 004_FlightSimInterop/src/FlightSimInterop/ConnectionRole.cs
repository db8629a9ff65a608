namespace FlightSimInterop
{
    /// <summary>
    /// Role of a connection; Unknown is zero, so an unset field reads as Unknown.
    /// </summary>
    internal enum ConnectionRole
    {
        Unknown,
        Object,
        Client
    }
}
