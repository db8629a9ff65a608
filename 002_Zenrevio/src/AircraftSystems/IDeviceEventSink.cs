/*
 * Receives device events, each carrying an IGraphicsContext.
 */
namespace AircraftSystems
{
	internal interface IDeviceEventSink
	{
		void OnDeviceEvent(IGraphicsContext context);
	}
}
