/*
 * Five synchronization stages, ordered from None (0) through Finish (4).
 */
namespace FlightSimInterop
{
	internal enum SyncState
	{
		None,
		Partial,
		Sync,
		Full,
		Finish
	}
}
