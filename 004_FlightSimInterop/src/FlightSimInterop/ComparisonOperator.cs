/*
 * Six comparison operators, each carrying its symbol in a Description attribute that reflection
 * can read back, e.g. ">=" for GreaterThanOrEqualTo.
 */
using System.ComponentModel;

namespace FlightSimInterop
{
	internal enum ComparisonOperator
	{
		[Description(">")]
		GreaterThan,
		[Description(">=")]
		GreaterThanOrEqualTo,
		[Description("<")]
		LesserThan,
		[Description("<=")]
		LesserThanOrEqualTo,
		[Description("=")]
		EqualTo,
		[Description("!=")]
		NotEqualTo
	}
}
