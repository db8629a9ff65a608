using System;
using System.Collections.Generic;

namespace BeldaLor
{
    /// <summary>
    /// Smooths one value of the server's data between two polls: each fed sample becomes the target,
    /// and <see cref="value"/> moves to it linearly over the time the last poll took. A step larger
    /// than the jump threshold is taken at once unless jumps are inhibited; angles (wrap set) take
    /// the short way round 360.
    /// </summary>
    internal sealed class Interpolator
    {
        private readonly string key;
        private readonly int index;
        private readonly Zentenor429.DataLabelsEnum? label;
        private readonly bool wrap;
        public double jumpThreshold;
        public bool inhibitJump;
        public int targetSamples = 1;
        public bool isAvailable;
        public Zentenor429.DataFlags ARINCflag = Zentenor429.DataFlags.NCD;

        private double start, target;
        private DateTime fedAt = DateTime.MinValue;
        private double period = 0.1;

        public Interpolator(string key, int index, double jumpThreshold, bool wrap = false)
        {
            this.key = key;
            this.index = index;
            this.jumpThreshold = jumpThreshold;
            this.wrap = wrap;
        }

        public Interpolator(Zentenor429.DataLabelsEnum label, int index, double jumpThreshold, bool wrap = false)
            : this((string)null, index, jumpThreshold, wrap)
        {
            this.label = label;
        }

        /// <summary>An interpolator fed by hand through <see cref="feed(double)"/>.</summary>
        public Interpolator(double jumpThreshold, bool wrap) : this((string)null, 0, jumpThreshold, wrap) { }

        public bool isNan { get { return double.IsNaN(target); } }

        public double value
        {
            get
            {
                if (double.IsNaN(start) || double.IsNaN(target))
                    return target;
                double t = period <= 0 ? 1 : DateTime.Now.Subtract(fedAt).TotalSeconds / (period * targetSamples);
                if (t >= 1)
                    return target;
                double delta = target - start;
                if (wrap)
                    delta = ((delta % 360) + 540) % 360 - 180;
                double v = start + delta * t;
                if (wrap)
                    v = (v + 360) % 360;
                return v;
            }
        }

        /// <summary>Takes this interpolator's element from a data frame; a missing element keeps the last value.</summary>
        public void feed(RemoteData data)
        {
            if (data == null)
                return;
            if (label.HasValue)
            {
                Zentenor429.DataStruct[] words = data.getZENTENOR429Array(label.Value);
                isAvailable = words != null && words.Length > index;
                if (!isAvailable)
                    return;
                ARINCflag = words[index].Flag;
                feed(words[index].Value);
                return;
            }
            double[] values = data.getDoubleArray(key);
            isAvailable = values != null && values.Length > index;
            if (isAvailable)
                feed(values[index]);
        }

        public void feed(double newValue)
        {
            DateTime now = DateTime.Now;
            if (fedAt != DateTime.MinValue)
                period = Math.Min(1.0, now.Subtract(fedAt).TotalSeconds);
            double current = value;
            double step = wrap ? Math.Abs(((newValue - current) % 360 + 540) % 360 - 180) : Math.Abs(newValue - current);
            start = double.IsNaN(current) || (!inhibitJump && step > jumpThreshold) ? newValue : current;
            target = newValue;
            fedAt = now;
        }

        /// <summary>Sets the value at once, with no smoothing.</summary>
        public void set(double newValue)
        {
            start = target = newValue;
            fedAt = DateTime.Now;
        }
    }
}
