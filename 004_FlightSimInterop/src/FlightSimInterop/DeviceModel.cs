/*
 * Numbers are sparse with gaps; the hex entries are decimal 16 and 31, and UnsupportedDevice is
 * 255, byte.MaxValue, though the enum is int-based.
 */
namespace FlightSimInterop;

internal enum DeviceModel
{
	PoKeys55v1 = 0,
	PoKeys55v2 = 1,
	PoKeys55v3 = 2,
	PoKeys55_Recovery = 3,
	PoKeys56U = 10,
	PoKeys56E = 11,
	PoKeys56U_recovery = 15,
	PoKeys56E_recovery = 0x10,
	PoTLog27U = 20,
	PoTLog27E = 21,
	PoKeys57Uv0 = 28,
	PoKeys57Ev0 = 29,
	PoKeys57U = 30,
	PoKeys57E = 0x1F,
	PoKeys57CNC = 32,
	PoPLC57NG = 37,
	PoKeys57CNCdb25 = 38,
	PoKeys57Utest = 39,
	PoKeys58EU = 40,
	PoBootload = 41,
	PoPLC = 50,
	UnsupportedDevice = byte.MaxValue
}
