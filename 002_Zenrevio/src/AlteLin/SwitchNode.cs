/*
 * Joins an input expression, two conditions and two further expressions into one node that is
 * active only when all five are. Category and Value come from typed delegates fetched from
 * Module1.Invoke by fixed keys and called with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class SwitchNode : Expression
    {
        private Expression _input;

        private Expression _second;

        private Expression _third;

        private Condition2 _firstCondition;

        private Condition2 _secondCondition;

        /// <summary>
        /// The constructor never assigns _lastValue, so it starts at 0.0.
        /// </summary>
        private double _lastValue;

        public SwitchNode(Expression n, Condition2 o, Expression p, Condition2 q, Expression r)
        {
            // Activity is checked before any field is stored. For example, an inactive q makes the
            // node inactive even if the other four are active. A null argument throws
            // NullReferenceException and leaves every field null.
            IsActive = (n.IsActive && o.IsActive && p.IsActive && q.IsActive && r.IsActive);
            // Conditions and expressions alternate in the parameter list as n, o, p, q, r. The
            // fields keep that pairing: o goes with p, and q goes with r.
            _input = n;
            _firstCondition = o;
            _second = p;
            _secondCondition = q;
            _third = r;
        }

        private delegate string NameGetter(SwitchNode p0);
        private delegate double ValueGetter(SwitchNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((SwitchNode.NameGetter)(object)Module1.Invoke.Invoke(0x374C))(this);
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
                    return ((SwitchNode.ValueGetter)(object)Module1.Invoke.Invoke(0x374D))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
