/*
 * Ties an input, a secondary node and a required target node to an evaluation context. It keeps
 * the last input and last output as nullable doubles, next to a fixed tolerance of 0.1. The label,
 * the value and Update all run through delegates that Module1.Invoke returns for an integer key,
 * called with this node. Among these node classes, it is the only one that overrides Update.
 */
using System;

namespace FlightSimInterop
{
    internal class ObservedNode : ExpressionNode
    {
        public ObservedNode(ExpressionNode n, ExpressionNode o, ExpressionNode p, EvaluationContext q)
        {
            // Only the target is checked. The input, secondary node and context may be null, and
            // IsConstant is not set here.
            if (p == null)
            {
                throw new ArgumentNullException();
            }
            _input = n;
            _context = q;
            _secondary = o;
            _target = p;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7858))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7859))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        internal override void Update()
        {
            try
            {
                ((UpdateAction)Module1.Invoke.Invoke(7860))(this);
            }
            catch
            {
                throw;
            }
        }

        private ExpressionNode _input;

        private ExpressionNode _target;

        private ExpressionNode _secondary;

        private EvaluationContext _context;

        /// <summary>
        /// Both fields stay null until assigned, which tells "no value seen yet" apart from a real
        /// 0.0.
        /// </summary>
        private double? _lastInput;

        private double? _lastOutput;

        private const double Tolerance = 0.1;

        private delegate string LabelFunc(ObservedNode node);

        private delegate double ValueFunc(ObservedNode node);

        private delegate void UpdateAction(ObservedNode node);
    }
}
