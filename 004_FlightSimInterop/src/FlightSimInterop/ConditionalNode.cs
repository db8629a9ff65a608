/*
 * Keeps a condition node and two branch nodes. Its label and value come from delegates that
 * Module1.Invoke returns for an integer key, each invoked with this node as the argument.
 */
using System;

namespace FlightSimInterop
{
    internal class ConditionalNode : ExpressionNode
    {
        public ConditionalNode(ExpressionNode n, ExpressionNode o, ExpressionNode p)
        {
            // All three nodes are required, and any null raises ArgumentNullException before
            // IsConstant dereferences them.
            if (n == null || o == null || p == null)
            {
                throw new ArgumentNullException();
            }
            _whenTrue = o;
            _whenFalse = p;
            _condition = n;
            // The node is constant only when the condition and both branches are. So one varying
            // branch keeps the whole node non-constant, even when a constant condition would never
            // pick that branch.
            IsConstant = (n.IsConstant && o.IsConstant && p.IsConstant);
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7850))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        internal override double ComputedValue
        {
            get
            {
                double result;
                try
                {
                    result = ((ValueFunc)Module1.Invoke.Invoke(7851))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _condition;

        private ExpressionNode _whenTrue;

        private ExpressionNode _whenFalse;

        private delegate string LabelFunc(ConditionalNode node);

        private delegate double ValueFunc(ConditionalNode node);
    }
}
