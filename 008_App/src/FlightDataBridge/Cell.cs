/*
 * Immutable row-and-column pair; both values are set only by the constructor and exposed through
 * read-only properties that are kept from inlining.
 */
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal struct Cell
    {
        private readonly int row;
        private readonly int column;
        public int Row { [MethodImpl(MethodImplOptions.NoInlining)] get { return row; }}

        public int Column { [MethodImpl(MethodImplOptions.NoInlining)] get { return column; }}

        public Cell(int row, int column)
        {
            this.row = row;
            this.column = column;
        }
    }
}
