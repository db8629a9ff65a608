namespace FlightSimInterop
{
    using System;

    /// <summary>
    /// Provides both a writer and a direct timestamped write.
    /// </summary>
    internal interface ILogSink
    {
        ILogWriter GetWriter();

        void Write(DateTime timestamp, string message);
    }
}
