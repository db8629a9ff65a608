/*
 * Stores a speed, a maximum acceleration, an optional condition delegate, an optional value
 * delegate and a gain derived from the speed and acceleration.
 */
namespace Simulation
{
    public class RateLimiter
    {
        public RateLimiter(double _speed, ConditionProvider _invertChecked = null, ValueProvider _isEnabled = null, double _maxAcceleration = 0.1)
        {
            this.maxAcceleration = _maxAcceleration;
            this.speed = _speed;
            this.condition = _invertChecked;
            this.valueProvider = _isEnabled;
            // The gain is twice the speed divided by the acceleration: a speed of 1 with the
            // default 0.1 gives 20. An acceleration of zero gives infinity, or NaN if the speed is
            // also zero.
            this.gain = 2d * _speed / _maxAcceleration;
        }

        private RateLimiter.ConditionProvider condition;

        private RateLimiter.ValueProvider valueProvider;

        private double speed;

        private double maxAcceleration;

        private double gain;

        private double? positiveValue;

        private double? negativeValue;

        public delegate bool ConditionProvider();

        public delegate double ValueProvider();
    }
}
