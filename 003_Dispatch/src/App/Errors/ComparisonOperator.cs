/*
 * Comparison and logical operators; None, with value 0, is the default.
 */
namespace App.Errors
{
	internal enum ComparisonOperator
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
}
