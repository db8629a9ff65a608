/*
 * Forward-only cursor: MoveNext advances and reports success, Current reads the item there.
 */
namespace FlightSimBridge
{
	internal interface ICursor<T>
	{
		T Current { get; }

		bool MoveNext();
	}
}
