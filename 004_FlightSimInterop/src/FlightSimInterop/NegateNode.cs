/*
 * Wraps a single operand, and its label and value come from delegates. Module1.Invoke returns each
 * delegate for an integer key, and it is invoked with this node.
 */
namespace FlightSimInterop
{
    internal class NegateNode : ExpressionNode
    {
        public NegateNode(ExpressionNode n)
        {
            _operand = n;
            // Constancy follows the operand. With no explicit check, passing null fails here with
            // NullReferenceException.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7845))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7846))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _operand;

        private delegate string LabelFunc(NegateNode node);

        private delegate double ValueFunc(NegateNode node);
    }
}
