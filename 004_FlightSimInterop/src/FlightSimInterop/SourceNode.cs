/*
 * Wraps a caller-supplied ValueSource delegate and calls it afresh each time ComputedValue is
 * read. IsConstant is not set here, and a null delegate shows up only on that first read, as a
 * NullReferenceException.
 */
namespace FlightSimInterop
{
    internal class SourceNode : ExpressionNode
    {
        public SourceNode(ValueSource n)
        {
            _source = n;
        }

        internal override double ComputedValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _source();
            }
        }

        private ValueSource _source;

        public delegate double ValueSource();
    }
}
