/*
 * Pairs an expression with a fixed number and takes its activity from that expression. Category
 * and Value are produced by typed delegates fetched from Module1.Invoke by fixed keys and called
 * with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class ScaleNode : Expression
    {
        private Expression _input;

        private double _factor;

        public ScaleNode(Expression n, double o)
        {
            _input = n;
            // o is kept as given, with no check for zero, NaN or infinity.
            _factor = o;
            // A null n throws NullReferenceException here, after both fields are already stored.
            IsActive = n.IsActive;
        }

        private delegate string NameGetter(ScaleNode p0);
        private delegate double ValueGetter(ScaleNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((ScaleNode.NameGetter)(object)Module1.Invoke.Invoke(0x3752))(this);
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
                    return ((ScaleNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3753))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
