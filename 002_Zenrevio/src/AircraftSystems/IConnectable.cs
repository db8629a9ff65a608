/*
 * Single query that reports whether the implementer is currently connected.
 */
namespace AircraftSystems
{
	public interface IConnectable
	{																			bool
	IsConnected();																}
}
