/*
 * Leg kinds numbered in declaration order, from NONE (0) to UPWIND (6).
 */
namespace App.Sequences;
internal enum TrafficLegType
{
	NONE,
	DOWNWIND,
	CROSSWIND,
	SHORT_FINAL,
	FINAL,
	BASE,
	UPWIND
}
