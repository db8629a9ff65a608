/*
 * Declares a writer that emits one entry for a given timestamp to a TextWriter.
 */
using System;
using System.IO;

namespace FlightSimInterop
{
    internal interface ILogWriter2
    {
        void WriteEntry(DateTime timestamp, TextWriter writer);
    }
}
