/*
 * Holds a readonly factor and a nullable previous value that starts null; both Compute overloads
 * pass this instance and their arguments to a delegate keyed through Module1.Invoke.Invoke and
 * return its double.
 */
namespace Core
{
	public class RangeCalculator
	{
		readonly double factor;
		double? previous;

		public RangeCalculator(double factor)
		{
			this.factor = factor;
		}

		public double Compute(double value, double other)
		{
			return ((ComputeHandler)Module1.Invoke.Invoke(3765))(this, value, other);
		}

		public double Compute(double value)
		{
			return ((ComputeSingleHandler)Module1.Invoke.Invoke(3766))(this, value);
		}

		private delegate double ComputeHandler(RangeCalculator calculator, double value, double other);
		private delegate double ComputeSingleHandler(RangeCalculator calculator, double value);
	}
}
