/*
 * Three states; default(OperationResult2) is Initial.
 */
namespace FlightSimInterop
{
    internal enum OperationResult2
    {
        Initial = 0,
        Active = 1,
        Completed = 2,
    }
}
