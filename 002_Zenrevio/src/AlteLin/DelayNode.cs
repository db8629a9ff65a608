/*
 * Holds an input expression, a second expression, a condition and two doubles for one node.
 * Category and Value call typed delegates fetched from Module1.Invoke by fixed keys. The
 * constructor does not set IsActive.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class DelayNode : Expression
    {
        private Expression _input;

        private Expression _delay;

        private Condition2 _condition;

        /// <summary>
        /// Never assigned by the constructor, so it starts at 0.0.
        /// </summary>
        private double _elapsed;

        private double _step;

        public DelayNode(Expression n, Expression o, Condition2 p, double q = 0.1)
        {
            _input = n;
            _condition = p;
            _delay = o;
            // q defaults to 0.1 and is stored without validation. None of the four arguments is
            // checked for null.
            _step = q;
        }

        private delegate string NameGetter(DelayNode p0);
        private delegate double ValueGetter(DelayNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((DelayNode.NameGetter)(object)Module1.Invoke.Invoke(0x3758))(this);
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
                    // The bare throw in the catch rethrows the same exception with its stack trace
                    // kept, so the try block changes nothing for callers.
                    return ((DelayNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3759))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
