using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A numeric display output (frequency window, counter): shows the number its calculateValue
    /// gives; valid tells the display whether the number is shown (0: blank).
    /// </summary>
    public class NumericalOutput : IOElement
    {
        public delegate double calculateValue(out int valid);

        private readonly calculateValue calculate;
        public readonly double baseFactor;

        public NumericalOutput(string name, GlobalEntityId globalEntity, Domain domain, calculateValue calculate, double baseFactor)
            : base(name, globalEntity, domain)
        {
            this.calculate = calculate;
            this.baseFactor = baseFactor;
        }

        public NumericalOutput(string name, Domain domain, calculateValue calculate) : this(name, null, domain, calculate, 0.0)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.NUMERICAL;
        }

        public double getValue(out int valid)
        {
            valid = 0;
            return calculate != null ? calculate(out valid) : 0.0;
        }
    }
}
