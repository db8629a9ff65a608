/*
 * What to do when a queue is full; Wait is 0 and therefore the default.
 */
namespace FlightSimInterop;

internal enum FullQueueBehavior
{
	Wait,
	DropNewest,
	DropOldest,
	DropWrite
}
