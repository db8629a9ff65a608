/*
 * Holds a left and right operand for a division, with no arithmetic in this class itself. The
 * label and the value both come from delegates that Module1.Invoke returns for an integer key,
 * each cast to a signature taking this node and invoked.
 */
namespace FlightSimInterop
{
    internal class DivideNode : ExpressionNode
    {
        public DivideNode(ExpressionNode n, ExpressionNode o)
        {
            _left = n;
            _right = o;
            // The quotient is constant only when both operands are. A null operand throws
            // NullReferenceException on this line.
            IsConstant = (n.IsConstant && o.IsConstant);
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7840))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7841))(this);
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

        private delegate string LabelFunc(DivideNode node);

        private delegate double ValueFunc(DivideNode node);
    }
}
