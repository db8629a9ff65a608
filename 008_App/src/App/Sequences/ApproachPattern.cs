/*
 * Names three approach patterns, numbered 0 to 2, with DOWNWIND as the default.
 */
namespace App.Sequences;
internal enum ApproachPattern
{
	DOWNWIND,
	BASE,
	STRAIGHT_IN
}
