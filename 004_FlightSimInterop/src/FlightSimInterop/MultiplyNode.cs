/*
 * Holds a left and right operand for a multiplication, with no arithmetic in this class itself.
 * The label and the value both come from delegates that Module1.Invoke returns for an integer key,
 * each cast to a signature taking this node and invoked.
 */
namespace FlightSimInterop
{
    internal class MultiplyNode : ExpressionNode
    {
        public MultiplyNode(ExpressionNode n, ExpressionNode o)
        {
            _left = n;
            _right = o;
            // The product is constant only when both operands are. A null for either one throws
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
                    result = ((LabelFunc)Module1.Invoke.Invoke(7838))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7839))(this);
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

        private delegate string LabelFunc(MultiplyNode node);

        private delegate double ValueFunc(MultiplyNode node);
    }
}
