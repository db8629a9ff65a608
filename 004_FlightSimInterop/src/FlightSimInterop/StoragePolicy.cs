/*
 * Three storage policies: Store (0, the default), then Fast and Slow.
 */
namespace FlightSimInterop
{
	internal enum StoragePolicy
	{
		Store,
		Fast,
		Slow
	}
}
