namespace BeldaLor
{
    /// <summary>
    /// A controller that drives a value towards a target: the output is pFactor times the error
    /// plus dFactor times the change of the error since the last call.
    /// </summary>
    public class PID
    {
        public double pFactor;
        public double dFactor;

        private double target;
        private double? lastError;

        public void setTarget(double target)
        {
            this.target = target;
        }

        public double getOutput(double value)
        {
            double error = target - value;
            double change = lastError.HasValue ? error - lastError.Value : 0.0;
            lastError = error;
            return pFactor * error + dFactor * change;
        }
    }
}
