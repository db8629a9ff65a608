/*
 * Three storage modes: Store is 0, Fast 1, Slow 2.
 */
namespace FlightSimBridge
{
	internal enum StoragePolicy
	{
		Store,
		Fast,
		Slow
	}
}
