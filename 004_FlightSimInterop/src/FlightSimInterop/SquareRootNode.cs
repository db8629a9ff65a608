/*
 * Wraps one operand and returns Math.Sqrt of its value. Its label comes from a delegate that
 * Module1.Invoke returns for an integer key, called with this node.
 */
using System;

namespace FlightSimInterop
{
    internal class SquareRootNode : ExpressionNode
    {
        public SquareRootNode(ExpressionNode n)
        {
            _operand = n;
            // Constancy is copied from the operand, and a null operand throws here.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7844))(this);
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
                // For example, a value of 9 gives 3, while a negative value such as -4 gives NaN
                // rather than throwing.
                return Math.Sqrt(_operand.Value);
            }
        }

        private ExpressionNode _operand;

        private delegate string LabelFunc(SquareRootNode node);
    }
}
