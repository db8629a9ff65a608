/*
 * Wraps one operand, and its label and value come from delegates. Module1.Invoke returns each
 * delegate for an integer key, cast to a signature taking this node, and it is invoked with this
 * node.
 */
namespace FlightSimInterop
{
    internal class ReciprocalNode : ExpressionNode
    {
        public ReciprocalNode(ExpressionNode n)
        {
            _operand = n;
            // Constancy follows the operand. A null operand throws NullReferenceException here,
            // since there is no explicit check.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7848))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7849))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _operand;

        private delegate string LabelFunc(ReciprocalNode node);

        private delegate double ValueFunc(ReciprocalNode node);
    }
}
