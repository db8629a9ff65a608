/*
 * Filter comparison and logic operators, numbered from None at 0 through StrictNotEquals at 12.
 */
namespace FlightSimInterop;

internal enum FilterOperator
{
	None,
	Equals,
	NotEquals,
	Exists,
	LessThan,
	LessThanOrEquals,
	GreaterThan,
	GreaterThanOrEquals,
	And,
	Or,
	RegexEquals,
	StrictEquals,
	StrictNotEquals
}
