/*
 * Holds sampling settings and results as properties, with private fields, a history queue and a
 * stopwatch alongside them. Only the class itself can set Peak, Trough and Average.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace SharpAdditions
{
    public class Sampler
    {
        private double _lastValue;
        private double _lastTrend;
        private double _lastElapsed;

        private Queue<double> _history = new Queue<double>();
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public double Offset { get; set; }
        public double Scale { get; set; }
        public double Minimum { get; set; }
        public double Peak { get; private set; }
        public double Trough { get; private set; }
        public double Average { get; private set; }
        public double Value { get; set; }
        public int Steps { get; set; }
        /// <summary>
        /// Being nullable, either bound can be left unset as null.
        /// </summary>
        public double? LowerBound { get; set; }
        public double? UpperBound { get; set; }
    }
}
