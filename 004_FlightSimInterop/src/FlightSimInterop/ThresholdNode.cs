/*
 * Links an input, a threshold node and a target node to an evaluation context. It keeps a numeric
 * state and a tolerance field that starts at 0.1. The label and the value both come from delegates
 * that Module1.Invoke returns for an integer key, each invoked with this node.
 */
namespace FlightSimInterop
{
    internal class ThresholdNode : ExpressionNode
    {
        public ThresholdNode(ExpressionNode n, ExpressionNode o, EvaluationContext p, ExpressionNode q)
        {
            _input = n;
            _threshold = o;
            _context = p;
            _target = q;
            // Constancy considers only the input and the threshold, so a varying target does not
            // stop the node being marked constant. A null input or threshold throws
            // NullReferenceException here, while a null target or context is accepted.
            IsConstant = (n.IsConstant && o.IsConstant);
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7854))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7855))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _input;

        private ExpressionNode _threshold;

        private ExpressionNode _target;

        private EvaluationContext _context;

        private double _state;

        private double _tolerance = 0.1;

        private delegate string LabelFunc(ThresholdNode node);

        private delegate double ValueFunc(ThresholdNode node);
    }
}
