/*
 * Mutable struct pairing int X and Y with four short fields.
 */
namespace App.Sequences;
internal struct CompactRect
{
	public int X;

	public int Y;

	public short Row;

	public short Column;

	public short Span;

	public short Extent;
}
