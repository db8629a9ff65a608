/*
 * Test status numbered PENDING 0, PASSED 1 and FAILED 2, so the default is PENDING.
 */
namespace FlightSimBridge
{
    internal enum TestStatus
    {
        PENDING,
        PASSED,
        FAILED
    }
}
