/*
 * Writes a report for a given timestamp to a TextWriter.
 */
using System;
using System.IO;

namespace FlightSimBridge
{
    interface IReportWriter
    {
        void WriteReport(DateTime timestamp, TextWriter writer);
    }
}
