// Stand-in for the Phidget21 .NET library (namespaces Phidgets and Phidgets.Events): called members only. No device
// is ever attached: open() waits for a device that does not come, the Manager lists none, no event fires, and the
// channel values hold what was last written.
using System;
using System.Collections;
using System.Collections.Generic;
using Phidgets.Events;

namespace Phidgets.Events
{
    public class AttachEventArgs : EventArgs
    {
        public AttachEventArgs(Phidget device) { Device = device; }
        public Phidget Device { get; }
    }

    public class DetachEventArgs : EventArgs
    {
        public DetachEventArgs(Phidget device) { Device = device; }
        public Phidget Device { get; }
    }

    public class InputChangeEventArgs : EventArgs
    {
        public InputChangeEventArgs(int index, bool value) { Index = index; Value = value; }
        public int Index { get; }
        public bool Value { get; }
    }

    public class SensorChangeEventArgs : EventArgs
    {
        public SensorChangeEventArgs(int index, int value) { Index = index; Value = value; }
        public int Index { get; }
        public int Value { get; }
    }

    public delegate void AttachEventHandler(object sender, AttachEventArgs e);
    public delegate void DetachEventHandler(object sender, DetachEventArgs e);
    public delegate void InputChangeEventHandler(object sender, InputChangeEventArgs e);
    public delegate void SensorChangeEventHandler(object sender, SensorChangeEventArgs e);
}

namespace Phidgets
{
    public class PhidgetException : Exception
    {
        public PhidgetException(string description) : base(description) { }
    }

    /// <summary>A channel list of fixed size (no device attached: size 0 unless given).</summary>
    public class ChannelCollection<T> : IEnumerable
    {
        private readonly T[] items;
        internal ChannelCollection(int count, Func<int, T> create)
        {
            items = new T[count];
            for (int i = 0; i < count; i++) items[i] = create(i);
        }
        public int Count => items.Length;
        public T this[int index] { get => items[index]; set => items[index] = value; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Phidget
    {
        public event AttachEventHandler Attach;
        public event DetachEventHandler Detach;
        public bool Attached { get; protected set; }
        public int SerialNumber { get; protected set; }
        public string Name { get; protected set; } = "";
        public string Type { get; protected set; } = "";

        /// <summary>Opens the device with that serial number once it attaches.</summary>
        public void open(int serialNumber) { SerialNumber = serialNumber; }
        public void open() { }
        public void close() { Attached = false; }
    }

    /// <summary>Lists the attached devices; none here.</summary>
    public class Manager
    {
        public event AttachEventHandler Attach;
        public event DetachEventHandler Detach;
        public List<Phidget> Devices { get; } = new List<Phidget>();
        public void open() { }
        public void close() { }
    }

    public class InterfaceKitAnalogSensor
    {
        public int Value { get; set; }
    }

    public class InterfaceKit : Phidget
    {
        public event InputChangeEventHandler InputChange;
        public event SensorChangeEventHandler SensorChange;
        public ChannelCollection<bool> inputs { get; } = new ChannelCollection<bool>(0, i => false);
        public ChannelCollection<bool> outputs { get; } = new ChannelCollection<bool>(0, i => false);
        public ChannelCollection<InterfaceKitAnalogSensor> sensors { get; } = new ChannelCollection<InterfaceKitAnalogSensor>(0, i => new InterfaceKitAnalogSensor());
    }

    public class ServoServo
    {
        public double Position { get; set; }
        public bool Engaged { get; set; }
        public double PositionMin { get; set; }
        public double PositionMax { get; set; } = 180;
    }

    public class Servo : Phidget
    {
        public ChannelCollection<ServoServo> servos { get; } = new ChannelCollection<ServoServo>(0, i => new ServoServo());
    }

    public class AdvancedServoServo
    {
        public double Position { get; set; }
        public bool Engaged { get; set; }
        public double PositionMin { get; set; }
        public double PositionMax { get; set; } = 180;
        public double Velocity { get; set; }
        public bool SpeedRamping { get; set; }
    }

    public class AdvancedServo : Phidget
    {
        public ChannelCollection<AdvancedServoServo> servos { get; } = new ChannelCollection<AdvancedServoServo>(0, i => new AdvancedServoServo());
    }

    public class Encoder : Phidget
    {
        /// <summary>The position count of each encoder.</summary>
        public ChannelCollection<int> encoders { get; } = new ChannelCollection<int>(0, i => 0);
    }

    public class LED : Phidget
    {
        public enum LEDCurrentLimit { CURRENT_LIMIT_20mA, CURRENT_LIMIT_40mA, CURRENT_LIMIT_60mA, CURRENT_LIMIT_80mA }
        public enum LEDVoltage { VOLTAGE_1_7V, VOLTAGE_2_75V, VOLTAGE_3_9V, VOLTAGE_5_0V }
        /// <summary>The brightness of each LED, 0 to 100.</summary>
        public ChannelCollection<int> leds { get; } = new ChannelCollection<int>(0, i => 0);
        public LEDCurrentLimit CurrentLimit { get; set; }
        public LEDVoltage Voltage { get; set; }
    }

    public class TextLCDRow
    {
        public string DisplayString { get; set; } = "";
        public int MaximumLength { get; set; } = 20;
    }

    public class TextLCD : Phidget
    {
        public ChannelCollection<TextLCDRow> rows { get; } = new ChannelCollection<TextLCDRow>(0, i => new TextLCDRow());
        public bool Backlight { get; set; }
        public bool CursorBlink { get; set; }
    }

    public class MotorControlMotor
    {
        public double Velocity { get; set; }
    }

    public class MotorControl : Phidget
    {
        public ChannelCollection<MotorControlMotor> motors { get; } = new ChannelCollection<MotorControlMotor>(0, i => new MotorControlMotor());
        public ChannelCollection<bool> inputs { get; } = new ChannelCollection<bool>(0, i => false);
    }

    public class AnalogOutput
    {
        public double Voltage { get; set; }
        public double VoltageMin { get; set; } = -10;
        public double VoltageMax { get; set; } = 10;
        public bool Enabled { get; set; }
    }

    public class Analog : Phidget
    {
        public ChannelCollection<AnalogOutput> outputs { get; } = new ChannelCollection<AnalogOutput>(0, i => new AnalogOutput());
    }
}
