/*
 * Creates session handles and records messages stamped with a DateTime.
 */
using System;

namespace FlightSimInterop
{
    internal interface ISessionRecorder
    {
        SessionHandle CreateSession();
        void RecordEvent(DateTime logOpened, string message);
    }
}
