// Stands in for SlimDX.DirectInput (SlimDX, not served): the members 005's DirectInputLayer calls.
// No joystick is attached unless a caller attaches one with DirectInput.Attach; an attached one reports
// the axes, sliders and buttons the caller sets on it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SlimDX.DirectInput
{
    public enum DeviceClass { GameController = 4 }

    public enum DeviceEnumerationFlags { AttachedOnly = 1 }

    public enum ObjectDeviceType { Axis = 3 }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; set; }
        public string InstanceName { get; set; }
    }

    public class DeviceObjectInstance
    {
        public string Name { get; set; }
        public int Usage { get; set; }
    }

    public class Capabilities
    {
        public int ButtonCount { get; set; }
        public int AxesCount { get; set; }
    }

    /// <summary>One reading; the attached device's current values are set on its State.</summary>
    public class JoystickState
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public int RotationX { get; set; }
        public int RotationY { get; set; }
        public int RotationZ { get; set; }
        public int[] Sliders = new int[0];
        public bool[] Buttons = new bool[0];

        public int[] GetSliders() { return (int[])Sliders.Clone(); }
        public bool[] GetButtons() { return (bool[])Buttons.Clone(); }
    }

    /// <summary>A joystick attached to the stand-in: its instance, axis objects and current state.</summary>
    public class AttachedJoystick
    {
        public DeviceInstance Instance = new DeviceInstance { InstanceGuid = Guid.NewGuid() };
        public List<DeviceObjectInstance> Axes = new List<DeviceObjectInstance>();
        public JoystickState State = new JoystickState();
    }

    public class DirectInput
    {
        static readonly List<AttachedJoystick> attached = new List<AttachedJoystick>();

        public static void Attach(AttachedJoystick joystick) { lock (attached) attached.Add(joystick); }
        public static void Detach(AttachedJoystick joystick) { lock (attached) attached.Remove(joystick); }

        internal static AttachedJoystick Find(Guid guid)
        {
            lock (attached) return attached.FirstOrDefault(j => j.Instance.InstanceGuid == guid);
        }

        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            lock (attached) return attached.Select(j => j.Instance).ToList();
        }
    }

    public class Device
    {
        protected readonly AttachedJoystick device;

        protected Device(DirectInput directInput, Guid guid)
        {
            device = DirectInput.Find(guid);
            if (device == null)
                throw new InvalidOperationException("DIERR_DEVICENOTREG");
        }

        public Capabilities Capabilities
        {
            get { return new Capabilities { ButtonCount = device.State.Buttons.Length, AxesCount = device.Axes.Count }; }
        }

        public IList<DeviceObjectInstance> GetObjects(ObjectDeviceType objectType) { return device.Axes.ToList(); }

        public void Acquire() { }
        public void Unacquire() { }
        public void Poll() { }
    }

    public class Joystick : Device
    {
        public Joystick(DirectInput directInput, Guid guid) : base(directInput, guid) { }

        public JoystickState GetCurrentState()
        {
            JoystickState s = device.State;
            return new JoystickState { X = s.X, Y = s.Y, Z = s.Z, RotationX = s.RotationX, RotationY = s.RotationY,
                RotationZ = s.RotationZ, Sliders = s.GetSliders(), Buttons = s.GetButtons() };
        }
    }
}
