/*
 * Stores one operand together with a lower and an upper bound. The label and the bounded value
 * both come from delegates that Module1.Invoke returns for an integer key, each called with this
 * node.
 */
using System;

namespace FlightSimInterop
{
    internal class ClampNode : ExpressionNode
    {
        public ClampNode(ExpressionNode n, double o, double p)
        {
            // This check turns a null operand into ArgumentNullException before IsConstant is read
            // from it.
            if (n == null)
            {
                throw new ArgumentNullException();
            }
            _minimum = o;
            _maximum = p;
            _operand = n;
            // The bounds are plain doubles, so constancy depends on the operand alone.
            IsConstant = n.IsConstant;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7852))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7853))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _operand;

        private double _minimum;

        private double _maximum;

        private delegate string LabelFunc(ClampNode node);

        private delegate double ValueFunc(ClampNode node);
    }
}
