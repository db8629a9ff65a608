/*
 * Wraps an expression and a condition in one node that is active only when both are. Category and
 * Value come from typed delegates, fetched from Module1.Invoke by fixed keys and called with this
 * node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class GuardNode : Expression
    {
        private Expression _input;

        private Condition2 _guard;

        /// <summary>
        /// This public field is not assigned here and stays 0.0 unless a caller sets it.
        /// </summary>
        public double Threshold3;

        public GuardNode(Expression n, Condition2 o)
        {
            // IsActive is computed before any field is stored. A null n or o therefore throws
            // NullReferenceException and leaves both fields null.
            IsActive = (n.IsActive && o.IsActive);
            _guard = o;
            _input = n;
        }

        private delegate string NameGetter(GuardNode p0);
        private delegate double ValueGetter(GuardNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((GuardNode.NameGetter)(object)Module1.Invoke.Invoke(0x374A))(this);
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
                    return ((GuardNode.ValueGetter)(object)Module1.Invoke.Invoke(0x374B))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
