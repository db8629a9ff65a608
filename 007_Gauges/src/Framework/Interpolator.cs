using System;
using System.Collections.Generic;

namespace BeldaLor
{
    /// <summary>
    /// Sign/status matrix of an ARINC-429 word. The values are those of Zentenor429.DataFlags, so a
    /// received word converts by number; the code names each state several ways.
    /// </summary>
    public enum ZENTENOR429flags
    {
        FW = 0, FailureWarning = FW, failureWarning = FW, Failed = FW, SSM2 = FW, InvalidData = FW, Inhibited = FW, off = FW,
        NO = 1, NormalOperation = NO, NORMAL_OPERATION = NO, OK = NO, normal = NO,
        FT = 2, FunctionalTest = FT, FUNCTIONAL_TEST = FT, ssm_test = FT, ComputedData = FT,
        NCD = 3, NoComputedData = NCD, NO_COMPUTED_DATA = NCD, noComputedData = NCD, SSM_NO_COMPUTED_DATA = NCD,
        NoData = NCD, NODATA = NCD, NotComputed = NCD, SSM3 = NCD, SSM_6 = NCD, NI = NCD,
    }

    /// <summary>
    /// Labels the displays read. Where Zentenor429.DataLabelsEnum has the same label, the number is
    /// the same, so the server's words are found by number.
    /// </summary>
    public enum ZENTENOR429DataLabelsEnum
    {
        altimeter = 0,
        airspeed = 1,
        attitude = 3,
        heading = 4,
        verticalspeed = 5,
        radarAltitude = 164,
        minimumSpeed = 167,
        glideslope = 173,
        Nav1 = 176,
        Nav2 = 177,
        VerticalSpeed = 178,
        maximumSpeed = 1001,
        PRIM1_664_Label = 1003,
    }

    /// <summary>One ARINC-429 word as the displays use it: a value and its status.</summary>
    public struct ZENTENOR429
    {
        public delegate bool ValidDelegate();
        public delegate bool AvailableDelegate();

        public double doubleValue;
        public ZENTENOR429flags flag;
        private ValidDelegate valid;
        private AvailableDelegate available;

        public ZENTENOR429(double value, ZENTENOR429flags flag = ZENTENOR429flags.NO, AvailableDelegate available = null, ValidDelegate valid = null)
        {
            doubleValue = value;
            this.flag = flag;
            this.valid = valid;
            this.available = available;
        }

        public bool isValid { get { return valid == null ? flag == ZENTENOR429flags.NO : valid(); } }
        public bool isAvailable { get { return available == null || available(); } }

        /// <summary>Words are equal by value and flag, whatever their delegates.</summary>
        public static bool operator ==(ZENTENOR429 a, ZENTENOR429 b) { return a.flag == b.flag && a.doubleValue.Equals(b.doubleValue); }
        public static bool operator !=(ZENTENOR429 a, ZENTENOR429 b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is ZENTENOR429 && this == (ZENTENOR429)obj; }
        public override int GetHashCode() { return flag.GetHashCode() ^ doubleValue.GetHashCode(); }
    }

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
        private readonly ZENTENOR429DataLabelsEnum? label;
        private readonly bool wrap;
        public double jumpThreshold;
        public bool inhibitJump;
        public int targetSamples = 1;
        public bool isAvailable;
        public ZENTENOR429flags ARINCflag = ZENTENOR429flags.NCD;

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

        public Interpolator(ZENTENOR429DataLabelsEnum label, int index, double jumpThreshold, bool wrap = false)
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
                ZENTENOR429[] words = data.getZENTENOR429Array(label.Value);
                isAvailable = words != null && words.Length > index;
                if (!isAvailable)
                    return;
                ARINCflag = words[index].flag;
                feed(words[index].doubleValue);
                return;
            }
            double[] values = data.getDoubleArray(key);
            isAvailable = values != null && values.Length > index;
            if (isAvailable)
                feed(values[index]);
        }

        public void feed(double v)
        {
            DateTime now = DateTime.Now;
            if (fedAt != DateTime.MinValue)
                period = Math.Min(1.0, now.Subtract(fedAt).TotalSeconds);
            double current = value;
            double step = wrap ? Math.Abs(((v - current) % 360 + 540) % 360 - 180) : Math.Abs(v - current);
            start = double.IsNaN(current) || (!inhibitJump && step > jumpThreshold) ? v : current;
            target = v;
            fedAt = now;
        }

        /// <summary>Sets the value at once, with no smoothing.</summary>
        public void set(double v)
        {
            start = target = v;
            fedAt = DateTime.Now;
        }
    }
}
