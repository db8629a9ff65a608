namespace FlightSimInterop
{
    /// <summary>
    /// Check IsOpen before calling OpenStream.
    /// </summary>
    internal interface IStreamSource
    {
        bool IsOpen();

        IStreamHandle OpenStream();
    }
}
