/*
 * Holds a left and right operand for an addition, but no arithmetic happens in this class. Both
 * the label and the value come from delegates that Module1.Invoke returns for an integer key. Each
 * delegate is cast to a signature taking this node and then invoked.
 */
namespace FlightSimInterop
{
    internal class AddNode : ExpressionNode
    {
        public AddNode(ExpressionNode n, ExpressionNode o)
        {
            _left = n;
            _right = o;
            // The sum counts as constant only when both sides are. If either operand is null, this
            // line throws NullReferenceException.
            IsConstant = (n.IsConstant && o.IsConstant);
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7834))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7835))(this);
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

        private delegate string LabelFunc(AddNode node);

        private delegate double ValueFunc(AddNode node);
    }
}
