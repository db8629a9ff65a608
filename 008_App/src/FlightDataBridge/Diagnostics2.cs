using System;
using System.Diagnostics;

namespace FlightDataBridge
{
    /// <summary>The program's error log.</summary>
    internal class Diagnostics2
    {
        internal static readonly Diagnostics2 Instance = new Diagnostics2();

        internal void LogException(string context, Exception exception)
        {
            Trace.TraceError(context + exception);
        }
    }
}
