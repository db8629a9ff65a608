/*
 * Holds a left and right operand for a subtraction, with no arithmetic in this class itself. The
 * label and the value both come from delegates that Module1.Invoke returns for an integer key,
 * each cast to a signature taking this node and invoked.
 */
namespace FlightSimInterop
{
    internal class SubtractNode : ExpressionNode
    {
        public SubtractNode(ExpressionNode n, ExpressionNode o)
        {
            _left = n;
            _right = o;
            // The difference is constant only when both operands are. A null for either one throws
            // NullReferenceException here.
            IsConstant = (n.IsConstant && o.IsConstant);
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7836))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7837))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _left;

        private ExpressionNode _right;

        private delegate string LabelFunc(SubtractNode node);

        private delegate double ValueFunc(SubtractNode node);
    }
}
