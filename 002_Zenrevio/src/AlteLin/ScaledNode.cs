/*
 * Holds an input expression, two more expressions, a condition, two nullable doubles and a step
 * for one node. The second extra expression is exposed as Limit. Category, Value and Apply are
 * each answered by a typed delegate fetched from Module1.Invoke under a fixed key and called with
 * this node. Apply is a third separate entry point beside the two getters. The constructor does
 * not set IsActive.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class ScaledNode : Expression
    {
        private Expression _input;

        private Expression _rate;

        private Expression _limit;

        /// <summary>
        /// Both nullable fields start null on construction, so "nothing recorded yet" differs from
        /// a stored 0.0.
        /// </summary>
        private double? _lastValue;

        private double? _lastOutput;

        private Condition2 _condition;

        private double _step;

        /// <summary>
        /// Limit reads and writes _limit directly. NoInlining keeps both accessors as separate
        /// calls.
        /// </summary>
        public Expression Limit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _limit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _limit = value;
            }
        }

        public ScaledNode(Expression n, Expression o, Expression p, Condition2 q, double r = 0.1)
        {
            _input = n;
            // p goes through the Limit setter rather than to the field. Because the setter only
            // stores the value, the result is the same as a direct assignment.
            Limit = p;
            _condition = q;
            _rate = o;
            // r defaults to 0.1 and is stored unchecked.
            _step = r;
        }

        private delegate string NameGetter(ScaledNode p0);
        private delegate double ValueGetter(ScaledNode p0);
        private delegate void Applier(ScaledNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((ScaledNode.NameGetter)(object)Module1.Invoke.Invoke(0x3745))(this);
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
                    return ((ScaledNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3746))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Apply fetches a void delegate by key and runs it with this node. A failure rethrows
        /// unchanged.
        /// </summary>
        internal override void Apply()
        {
            try
            {
                ((ScaledNode.Applier)(object)Module1.Invoke.Invoke(0x3747))(this);
            }
            catch
            {
                throw;
            }
        }
    }
}
