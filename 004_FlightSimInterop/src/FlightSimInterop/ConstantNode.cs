/*
 * Holds a fixed number set at construction and always marks itself constant. Its computed value is
 * that number, returned unchanged.
 */
namespace FlightSimInterop
{
    internal class ConstantNode : ExpressionNode
    {
        public ConstantNode(double n)
        {
            _value = n;
            IsConstant = true;
        }

        internal override double ComputedValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _value;
            }
        }

        private double _value;
    }
}
