/*
 * Comparison operators, each carrying its operator symbol in a Description attribute for lookup or
 * display.
 */
using System.ComponentModel;

namespace AircraftSystems
{
	internal enum Comparison
	{
		[Description(">")]					GreaterThan,
		[Description(">=")]				GreaterThanOrEqualTo,
		[Description("<")]					LesserThan,
		[Description("<=")]				LesserThanOrEqualTo,
		[Description("=")]					EqualTo,
		[Description("!=")]				NotEqualTo,
	}
}
