using System.Collections.Generic;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// An analog input (potentiometer, selector knob) with a value between min and max; an
    /// encoder may step it instead.
    /// </summary>
    public class AnalogElement : IOElement
    {
        public delegate void onChange(int value);
        public delegate void encoderDelegate(int delta);

        public event onChange callback;
        public readonly int min;
        public readonly int max;
        /// <summary>The value stays where it was set; otherwise it follows the input only.</summary>
        public readonly bool persistent;
        private readonly encoderDelegate encoder;
        private int value;
        public bool hasActiveInput { get; private set; }

        public AnalogElement(string name, Domain domain, GlobalEntityId globalEntity, int min, int max, bool persistent, encoderDelegate encoder)
            : base(name, globalEntity, domain)
        {
            this.min = min;
            this.max = max;
            this.persistent = persistent;
            this.encoder = encoder;
            value = min;
        }

        /// <summary>A level knob over the full hardware range 0 to 255, kept across sessions.</summary>
        public AnalogElement(string name, Domain domain, GlobalEntityId globalEntity)
            : this(name, domain, globalEntity, 0, 255, true, null)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.ANALOG;
        }

        public override AnalogElement getSpanElement()
        {
            return this;
        }

        public override int getValue()
        {
            return value;
        }

        /// <summary>Sets the value, kept within min and max; fromInput marks a real input.</summary>
        public virtual void setValue(int newValue, bool fromInput)
        {
            if (newValue < min)
                newValue = min;
            if (newValue > max)
                newValue = max;
            if (fromInput)
                hasActiveInput = true;
            if (newValue == value)
                return;
            value = newValue;
            callback?.Invoke(value);
        }

        /// <summary>Puts the value at its maximum.</summary>
        public void setMax()
        {
            setValue(max, false);
        }

        /// <summary>An encoder step: handled by the encoder delegate, else added to the value.</summary>
        public void setEncoder(int delta)
        {
            if (encoder != null)
                encoder(delta);
            else
                setValue(value + delta, true);
        }
    }

    /// <summary>A rotary encoder: reports steps (positive clockwise) to its handler.</summary>
    public class IOEncoder : IOElement
    {
        public delegate void onChangeDelegate(int delta);

        public event onChangeDelegate onChange;

        public IOEncoder(string name, GlobalEntityId globalEntity, Domain domain, onChangeDelegate changed)
            : base(name, globalEntity, domain)
        {
            if (changed != null)
                onChange += changed;
        }

        public IOEncoder(string name, Domain domain, onChangeDelegate changed) : this(name, null, domain, changed)
        {
        }

        /// <summary>
        /// An MCP knob that the flight deck also wires as a switch (switchEntity), on the captain's
        /// or the first officer's side; its steps reach the handler as any encoder's.
        /// </summary>
        public IOEncoder(string name, GlobalEntityId globalEntity, Domain domain, GlobalEntityId switchEntity, onChangeDelegate changed, bool captain)
            : this(name, globalEntity, domain, changed)
        {
        }

        /// <summary>A knob of one side only (the MIP's) also wired as a switch (switchEntity).</summary>
        public IOEncoder(string name, GlobalEntityId globalEntity, Domain domain, GlobalEntityId switchEntity, onChangeDelegate changed)
            : this(name, globalEntity, domain, changed)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.ENCODER;
        }

        public void step(int delta)
        {
            onChange?.Invoke(delta);
        }
    }

    /// <summary>A lever (throttle, speedbrake handle) read through its analog element.</summary>
    public class Lever : Element
    {
        public readonly Domain domain;
        public readonly AnalogElement input;

        /// <summary>One detent of the lever: its name and the output it stands for.</summary>
        public struct CalibrationPoint
        {
            public string name;
            public double output;
        }

        public readonly List<CalibrationPoint> calibrationPoints = new List<CalibrationPoint>();

        public void addCalibrationPoint(CalibrationPoint calibrationPoint)
        {
            calibrationPoints.Add(calibrationPoint);
        }

        public Lever(string name, Domain domain, AnalogElement input) : base(name)
        {
            this.domain = domain;
            this.input = input;
        }

        /// <summary>Position from 0 to 1 over the input's range.</summary>
        public double position
        {
            get { return input.max == input.min ? 0 : (input.getValue() - input.min) / (double)(input.max - input.min); }
        }
    }

    /// <summary>
    /// A gauge output (needle, servo, numeric display) that shows getValue; the scale gives the
    /// values the hardware is calibrated at.
    /// </summary>
    public class Gauge : IOElement
    {
        public delegate double valueDelegate();

        public readonly string unit;
        public readonly int[] calibrationPoints;

        /// <summary>A help text the hardware configuration shows above the gauge's controls; none is set in the source.</summary>
        public string help;
        private readonly valueDelegate value;

        public Gauge(string name, Domain domain, GlobalEntityId globalEntity, string unit, valueDelegate value, int[] scale)
            : base(name, globalEntity, domain)
        {
            this.unit = unit;
            this.value = value;
            this.calibrationPoints = scale;
        }

        /// <summary>Whether the gauge's servo is powered (so its input must not fight the drive); a gauge has no servo unless it says so.</summary>
        public virtual bool servoPower
        {
            get { return false; }
        }

        /// <summary>For gauges that give their value themselves (a servo gauge closed over its feedback).</summary>
        protected Gauge() : base(null, null, null)
        {
        }

        public Gauge(string name, Domain domain, string unit, valueDelegate value, int[] scale)
            : this(name, domain, null, unit, value, scale)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.GAUGE;
        }

        public virtual double getValue()
        {
            return value != null ? value() : 0;
        }

        public delegate void onChange(double oldValue, double newValue);

        /// <summary>Raised, each cycle, when the value differs from the one of the cycle before.</summary>
        public event onChange callback;
        private double lastValue;

        public override void processState()
        {
            double current = getValue();
            if (current != lastValue)
            {
                double old = lastValue;
                lastValue = current;
                callback?.Invoke(old, current);
            }
        }
    }
}
