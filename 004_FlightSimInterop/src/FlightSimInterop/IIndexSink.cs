/*
 * Receiver of a single integer index.
 */
namespace FlightSimInterop
{
    internal interface IIndexSink
    {
        void SetIndex(int index);
    }
}
