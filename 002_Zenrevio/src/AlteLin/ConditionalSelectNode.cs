/*
 * Joins a Condition2 and two expressions into one node. Category and Value come from typed
 * delegates that are fetched from Module1.Invoke by fixed keys and called with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class ConditionalSelectNode : Expression
    {
        private Expression _whenTrue;

        private Expression _whenFalse;

        private Condition2 _selector;

        public ConditionalSelectNode(Condition2 n, Expression o, Expression p)
        {
            // The condition arrives first as n, but the expressions o and p are stored first. The
            // field order does not follow the parameter order.
            _whenTrue = o;
            _whenFalse = p;
            _selector = n;
            // The node is active only when the condition and both expressions are. For example, an
            // inactive p makes the node inactive even when n and o are active. A null argument
            // throws NullReferenceException here.
            IsActive = (n.IsActive && o.IsActive && p.IsActive);
        }

        private delegate string NameGetter(ConditionalSelectNode p0);
        private delegate double ValueGetter(ConditionalSelectNode p0);

        internal override string Category
        {
            get
            {
                try
                {
                    return ((ConditionalSelectNode.NameGetter)(object)Module1.Invoke.Invoke(0x375C))(this);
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
                    return ((ConditionalSelectNode.ValueGetter)(object)Module1.Invoke.Invoke(0x375D))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
