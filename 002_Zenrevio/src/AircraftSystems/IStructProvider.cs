/*
 * Returns a struct descriptor tied to T by value, so no boxing occurs.
 */
namespace AircraftSystems
{
	internal interface IStructProvider<out T, TDescriptor> where TDescriptor : struct, IValueDescriptor<T>
	{
		TDescriptor GetDescriptor();
	}
}
