/*
 * Four view modes, from NONE (0) to GDATA (3).
 */
namespace App.Sequences;
internal enum ThermalViewMode
{
	NONE,
	IR,
	IR_BLACK_HOT,
	GDATA
}
