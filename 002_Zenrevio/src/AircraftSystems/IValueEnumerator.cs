/*
 * A minimal forward enumerator: MoveNext advances, and then Current gives the value.
 */
namespace AircraftSystems
{
	internal interface IValueEnumerator<T0>
	{
		T0 Current { get; }

		bool MoveNext();
	}
}
