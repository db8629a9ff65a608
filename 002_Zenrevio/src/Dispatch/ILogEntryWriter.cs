/*
 * Contract writing a log entry for a timestamp to a TextWriter.
 */
using System;
using System.IO;

namespace Dispatch
{
    internal interface ILogEntryWriter
    {
        void WriteLogEntry(DateTime timestamp, TextWriter writer);
    }
}
