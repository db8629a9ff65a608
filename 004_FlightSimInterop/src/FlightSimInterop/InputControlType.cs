/*
 * Public input control kinds with NONE at 0; IPanelModule.needGateSelector returns one of them.
 */
namespace FlightSimInterop;

public enum InputControlType
{
	NONE,
	TEXT,
	TEXTHEX,
	FSUIPCCOMPOUND,
	DROPDOWN,
	SIOCVAR
}
