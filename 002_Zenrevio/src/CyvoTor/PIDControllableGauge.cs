namespace CyvoTor
{
    /// <summary>
    /// A servo-driven gauge whose drive is closed over its feedback: inputSignal is the measured
    /// position and outputSignal scales a target, both from 0 to 1. While calibrating the servo
    /// stays powered.
    /// </summary>
    public abstract class PIDControllableGauge : Gauge
    {
        public bool calibrating;

        public abstract double inputSignal();

        public abstract double outputSignal(double input);
    }
}
