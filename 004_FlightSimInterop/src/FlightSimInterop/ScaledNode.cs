/*
 * Pairs an operand with a fixed numeric factor. The label and the value both come from delegates
 * that Module1.Invoke returns for an integer key, each called with this node.
 */
namespace FlightSimInterop
{
    internal class ScaledNode : ExpressionNode
    {
        public ScaledNode(ExpressionNode n, double o)
        {
            _factor = o;
            _operand = n;
            // The factor is a plain double, so constancy depends only on the operand. A null
            // operand throws NullReferenceException on this line.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7842))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7843))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private double _factor;

        private ExpressionNode _operand;

        private delegate string LabelFunc(ScaledNode node);

        private delegate double ValueFunc(ScaledNode node);
    }
}
