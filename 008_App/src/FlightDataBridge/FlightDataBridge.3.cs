/*
 * Pairs an integer handle with a network endpoint, and lists the outcomes an operation can end in.
 */
using System.Net;

namespace FlightDataBridge
{
    internal struct ConnectionEndpoint
    {
        public int Handle;
        public EndPoint Endpoint;
    }

    internal enum OperationStatus
    {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4,
    }
}
