/*
 * Reports readiness and a WarningGroup descriptor.
 */
namespace FlightSimBridge;

public interface IStatusProvider
{
	bool IsReady();

	WarningGroup GetDescriptor();
}
