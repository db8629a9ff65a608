/*
 * Names the operations, numbered implicitly by order.
 */
namespace Interop
{
	internal enum Endpoint
	{
		/// <summary>
		/// GetStatus is 0 and ConfigureThreading is 16, so reordering members changes their stored
		/// values.
		/// </summary>
		GetStatus,
		SetupPulseEngine,
		GetAxisParameters,
		SetAxisParameters,
		SetPosition,
		SetState,
		Move,
		ExternalOutputsGet,
		ExternalOutputsSet,
		FillBuffer,
		ClearBuffer,
		RebootEngine,
		StartHoming,
		StopHoming,
		StartProbing,
		StopProbing,
		ConfigureThreading
	}
}
