/*
 * Three cap styles; None is zero and so the default for an unset value.
 */
namespace App.Sequences;
internal enum LineCapStyle
{
	None,
	Path,
	AdjustableArrow
}
