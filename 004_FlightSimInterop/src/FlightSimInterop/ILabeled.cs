/*
 * Contract for objects exposing a readable and writable string Label.
 */
namespace FlightSimInterop;

internal interface ILabeled
{
	string Label { get; set; }
}
