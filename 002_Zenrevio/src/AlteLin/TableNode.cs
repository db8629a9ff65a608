/*
 * Pairs one expression with a jagged float table and takes its activity from that expression.
 * Category and Value come from typed delegates fetched from Module1.Invoke by fixed keys and
 * called with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class TableNode : Expression
    {
        private Expression _input;

        /// <summary>
        /// Only the array reference is stored, so later edits to the caller's table show through
        /// this node.
        /// </summary>
        private float[][] _table;

        public TableNode(Expression n, float[][] o)
        {
            // A null n throws NullReferenceException here, before either field is stored.
            IsActive = n.IsActive;
            _input = n;
            // o is stored without any check for null, empty or ragged rows.
            _table = o;
        }

        private delegate string NameGetter(TableNode p0);
        private delegate double ValueGetter(TableNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((TableNode.NameGetter)(object)Module1.Invoke.Invoke(0x374E))(this);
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
                    return ((TableNode.ValueGetter)(object)Module1.Invoke.Invoke(0x374F))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
