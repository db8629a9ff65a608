using System;
namespace App.Diagnostics
{
    /// <summary>
    /// CreateWriter returns a DateWriter, and WriteTimestamp formats a timestamp with the given
    /// format string.
    /// </summary>
    internal interface ITimestampWriter
    {
        DateWriter CreateWriter();
        void WriteTimestamp(DateTime timestamp, string format);
    }
}
