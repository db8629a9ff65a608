/*
 * Contract for an alert output that is initialized, sends messages by level, flushes, and reports
 * whether it is connected.
 */
using System.Windows.Forms;

namespace FlightSimBridge
{
    internal interface IAlertChannel
    {
        void Initialize();
        void Dispatch(AlertLevel level, string message, bool force = false);
        void Flush(bool force = false);
        bool IsConnected { get; }
    }
}
