/*
 * Data element types numbered implicitly from INVALID = 0. MAX ends the list at 28, so inserting a
 * member shifts every later value.
 */
namespace FlightSimBridge;

internal enum ElementDataType
{
	INVALID,
	INT32,
	INT64,
	FLOAT32,
	FLOAT64,
	STRING8,
	STRING32,
	STRING64,
	STRING128,
	STRING256,
	STRING260,
	STRINGV,
	INITPOSITION,
	MARKERSTATE,
	WAYPOINT,
	LATLONALT,
	XYZ,
	PBH,
	OBSERVER,
	OBJECT_DAMAGED_BY_WEAPON,
	VIDEO_STREAM_INFO,
	WSTRING8,
	WSTRING32,
	WSTRING64,
	WSTRING128,
	WSTRING256,
	WSTRING260,
	WSTRINGV,
	MAX
}
