// Stand-in for the FSUIPC client's connection (FSUIPC.FSUIPCConnection) and its exception: a plain stand-in of the
// simulator. Open connects to nothing; Process exchanges no data, so every offset keeps the last value written to
// it. Like the real client, Process before Open throws FSUIPCException.
using System;

namespace FSUIPC
{
    public class FSUIPCException : Exception
    {
        public FSUIPCException(string message) : base(message) { }
    }

    public static class FSUIPCConnection
    {
        public static bool IsOpen { get; private set; }

        public static void Open()
        {
            IsOpen = true;
        }

        public static void Close()
        {
            IsOpen = false;
        }

        /// <summary>Exchanges the offsets of the default group with the simulator.</summary>
        public static void Process()
        {
            Process(null);
        }

        /// <summary>Exchanges the offsets of the named group with the simulator.</summary>
        public static void Process(string groupName)
        {
            if (!IsOpen)
                throw new FSUIPCException("The connection to FSUIPC is not open.");
        }
    }
}
