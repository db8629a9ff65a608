/*
 * Writes messages with timestamps and exposes the LogWriter it uses.
 */
using System;

namespace Aircraft_Systems
{
    interface ITimedLogWriter
    {
        LogWriter GetWriter();
        void Write(DateTime timestamp, string message);
    }
}
