/*
 * Wraps one operand and returns its absolute value through Math.Abs. Its text label comes from a
 * delegate that Module1.Invoke returns for an integer key, which is then called with this node.
 */
using System;

namespace FlightSimInterop
{
    internal class AbsoluteNode : ExpressionNode
    {
        public AbsoluteNode(ExpressionNode n)
        {
            _operand = n;
            // Constancy is copied straight from the operand. With no explicit check, a null
            // operand fails here with NullReferenceException.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7847))(this);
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
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // For example, -2.5 becomes 2.5 and NaN stays NaN.
                return Math.Abs(_operand.Value);
            }
        }

        private ExpressionNode _operand;

        private delegate string LabelFunc(AbsoluteNode node);
    }
}
