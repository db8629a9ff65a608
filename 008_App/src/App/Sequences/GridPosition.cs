/*
 * Mutable pair of int Column and Row; the default is column 0, row 0.
 */
namespace App.Sequences;
internal struct GridPosition
{
	public int Column;

	public int Row;
}
