/*
 * A three-way answer: no, a pending request, or yes.
 */
namespace AircraftSystems
{
	internal enum ConfirmationState
	{
		No,
		REQUEST,
		YES
	}
}
