/*
 * Test states with explicit values: PENDING 0, PASSED 1, FAILED 2.
 */
namespace FlightSimInterop
{
    internal enum TestStatus
    {
        PENDING = 0,
        PASSED = 1,
        FAILED = 2
    }
}
