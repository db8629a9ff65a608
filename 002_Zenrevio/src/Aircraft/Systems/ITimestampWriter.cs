/*
 * Contract for writing a DateTime to a TextWriter in a format the implementation chooses.
 */
using System;
using System.IO;

namespace Aircraft_Systems
{
    internal interface ITimestampWriter
    {
        void WriteTimestamp(DateTime timestamp, TextWriter writer);
    }
}
