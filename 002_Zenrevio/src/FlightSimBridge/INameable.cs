/*
 * Anything carrying a readable and writable Label string.
 */
namespace FlightSimBridge;

internal interface INameable
{
	string Label { get; set; }
}
