/*
 * Pairs two expressions with a jagged float table. The node is active only when both expressions
 * are. Category and Value come from typed delegates fetched from Module1.Invoke by fixed keys and
 * called with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class TableLookup2DNode : Expression
    {
        private Expression _rowInput;

        private Expression _columnInput;

        /// <summary>
        /// Only the array reference is kept. Changes the caller later makes to the table or its
        /// rows are visible through this node.
        /// </summary>
        private float[][] _table;

        public TableLookup2DNode(Expression n, Expression o, float[][] p)
        {
            // A null n or o throws NullReferenceException before any field is stored.
            IsActive = n.IsActive && o.IsActive;
            _rowInput = n;
            _columnInput = o;
            // p is not checked for null, empty or ragged rows.
            _table = p;
        }

        private delegate string NameGetter(TableLookup2DNode p0);
        private delegate double ValueGetter(TableLookup2DNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((TableLookup2DNode.NameGetter)(object)Module1.Invoke.Invoke(0x3750))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override double Value
        {
            get
            {
                try
                {
                    return ((TableLookup2DNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3751))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
