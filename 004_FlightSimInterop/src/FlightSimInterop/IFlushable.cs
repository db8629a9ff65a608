/*
 * Contract for anything that can push out pending work through Flush.
 */
namespace FlightSimInterop
{
    internal interface IFlushable
    {
        void Flush();
    }
}
