/*
 * Holds three option nodes, two input nodes, two evaluation contexts and a numeric state that
 * IsZero and IsOne read. The label and the value both come from delegates that Module1.Invoke
 * returns for an integer key, invoked with this node. The constructor stores every reference
 * without null checks and does not set IsConstant.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class ChoiceNode : ExpressionNode
    {
        public bool IsZero
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The test is exact equality, so a state of 0.0001 counts as neither zero nor one.
                return _state == 0.0;
            }
        }

        public bool IsOne
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The same exact test is made against 1.0, so both flags are false for any state
                // other than exactly 0.0 or 1.0.
                return _state == 1.0;
            }
        }

        public ChoiceNode(ExpressionNode n, ExpressionNode o, ExpressionNode p, ExpressionNode q, ExpressionNode r, EvaluationContext s, EvaluationContext t)
        {
            _optionA = p;
            _optionB = q;
            _optionC = r;
            _inputA = n;
            _inputB = o;
            _contextB = t;
            _contextA = s;
        }

        internal override string Label
        {
            get
            {
                string result;
                try
                {
                    result = ((LabelFunc)Module1.Invoke.Invoke(7856))(this);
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
                    result = ((ValueFunc)Module1.Invoke.Invoke(7857))(this);
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        private ExpressionNode _optionA;

        private ExpressionNode _optionB;

        private ExpressionNode _optionC;

        private ExpressionNode _inputA;

        private ExpressionNode _inputB;

        private EvaluationContext _contextB;

        private EvaluationContext _contextA;

        /// <summary>
        /// Being a double field, it starts at 0.0, so IsZero reads true until something assigns it.
        /// </summary>
        private double _state;

        private delegate string LabelFunc(ChoiceNode node);

        private delegate double ValueFunc(ChoiceNode node);
    }
}
