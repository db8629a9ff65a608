/*
 * Two status enums; each takes its first member, None or FAILED, when left at its default value.
 */
using System.Net.Configuration;
using System.Windows.Forms;

namespace FlightSimBridge
{
    internal enum ResultStatus
    {
        None,
        Success,
        Overflow,
        Invalid
    }

    internal enum ExecutionOutcome
    {
        FAILED,
        CRASHED,
        SUCCEEDED
    }
}
