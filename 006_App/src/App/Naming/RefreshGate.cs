/*
 * Times repeated operations and keeps only those completed within a sliding window, reporting
 * their average duration and a rate per second. Callers call Begin before each operation and
 * Complete after it. Each stored sample carries its own stopwatch so its age can be checked.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace App.Naming
{
    class RefreshGate
    {
        private readonly TimeSpan _window;
        private Stopwatch _watch = new Stopwatch();
        private readonly Queue<(Stopwatch, TimeSpan)> _samples = new Queue<(Stopwatch, TimeSpan)>();

        public RefreshGate(TimeSpan window)
        {
            _window = window;
        }

        public void Begin()
        {
            _watch.Restart();
        }

        public TimeSpan Elapsed
        => _watch.Elapsed;

        public void Complete()
        {
            if (_watch != null)
                _samples.Enqueue((Stopwatch.StartNew(), _watch.Elapsed));

            // Samples are queued in completion order, so the oldest is at the front and pruning
            // can stop at the first one still inside the window. Pruning happens only here.
            while (_samples.Count > 0 && _samples.Peek().Item1.Elapsed > _window)
                _samples.Dequeue();
        }

        public TimeSpan AverageDuration()
        {
            if (_samples.Count == 0)
                return default(TimeSpan);

            return new TimeSpan((long)_samples.Average(sample => sample.Item2.Ticks));
        }

        /// <summary>
        /// This divides by the full window rather than the time actually observed, so the rate
        /// reads low until a full window of history exists.
        /// </summary>
        public double RatePerSecond
        => _samples.Count / _window.TotalSeconds;
    }
}
