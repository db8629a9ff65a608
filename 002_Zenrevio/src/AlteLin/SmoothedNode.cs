/*
 * Holds an input expression, two more expressions, a condition and two nullable doubles for one
 * node. Category, Value and Apply each fetch a typed delegate from Module1.Invoke under a fixed
 * key and call it with this node. Unlike ScaledNode, this constructor takes no step argument.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class SmoothedNode : Expression
    {
        private Expression _input;

        private Expression _limit;

        private Expression _rate;

        private Condition2 _condition;

        /// <summary>
        /// Neither nullable field is set by the constructor, so both start null.
        /// </summary>
        private double? _lastValue;

        private double? _lastOutput;

        private const double DefaultStep = 0.1;

        public SmoothedNode(Expression n, Expression o, Expression p, Condition2 q)
        {
            // Only p is null-checked, and the check runs before any field is stored. A null p
            // leaves the object unbuilt, while null n, o or q are accepted.
            if (p == null)
            {
                // This ArgumentNullException is created without a parameter name.
                throw new ArgumentNullException();
            }
            _input = n;
            _condition = q;
            // o goes to _rate and p to _limit, the same argument order that ScaledNode uses.
            _rate = o;
            _limit = p;
        }

        private delegate string NameGetter(SmoothedNode p0);
        private delegate double ValueGetter(SmoothedNode p0);
        private delegate void Applier(SmoothedNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((SmoothedNode.NameGetter)(object)Module1.Invoke.Invoke(0x3742))(this);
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
                    return ((SmoothedNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3743))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Apply calls a void delegate fetched by key with this node. The catch rethrows the same
        /// exception.
        /// </summary>
        internal override void Apply()
        {
            try
            {
                ((SmoothedNode.Applier)(object)Module1.Invoke.Invoke(0x3744))(this);
            }
            catch
            {
                throw;
            }
        }
    }
}
