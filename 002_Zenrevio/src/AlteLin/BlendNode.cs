/*
 * Holds an input expression, four more expressions, a condition and three doubles for one computed
 * node. Category and Value each call a typed delegate, fetched from Module1.Invoke by a fixed key,
 * with this node. The constructor stores its arguments as given and leaves IsActive untouched.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class BlendNode : Expression
    {
        private Expression _input;

        private Expression _first;

        private Expression _second;

        private Expression _third;

        private Expression _fourth;

        private Condition2 _condition;

        private double _step;

        /// <summary>
        /// The constructor never sets _current or _previous, so both start at 0.0 on a new node.
        /// </summary>
        private double _current;

        private double _previous;

        public BlendNode(Expression n, Expression o, Expression p, Expression q, Expression r, Condition2 s, double t = 0.1)
        {
            _input = n;
            _first = o;
            // r is stored before p and q, but each argument still lands in its own field; the
            // order of these assignments has no effect.
            _fourth = r;
            _second = p;
            _third = q;
            _condition = s;
            // When t is omitted it defaults to 0.1, and it is kept with no range check, so zero or
            // negative values are stored as well.
            _step = t;
        }

        private delegate string NameGetter(BlendNode p0);
        private delegate double ValueGetter(BlendNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((BlendNode.NameGetter)(object)Module1.Invoke.Invoke(0x3748))(this);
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
                    return ((BlendNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3749))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
