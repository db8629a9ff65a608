// Stands in for SharpDX.DirectSound 4.0.1 (not served by the package registry): only the members the suite calls.
// DirectSound is a Windows sound device reached through dsound.dll; this stand-in has no device behind it, so opening
// one throws DllNotFoundException, as the real wrapper does where dsound.dll is absent. The device enumeration
// finds no device.
using System;
using System.Collections.Generic;
using System.Threading;
using SharpDX.Multimedia;

namespace SharpDX.DirectSound
{
    public enum CooperativeLevel { Normal = 1, Priority = 2, WritePrimary = 4 }

    [Flags]
    public enum BufferFlags
    {
        None = 0, PrimaryBuffer = 1, Static = 2, ControlVolume = 0x80, ControlPositionNotify = 0x100,
        StickyFocus = 0x4000, GlobalFocus = 0x8000, GetCurrentPosition2 = 0x10000
    }

    [Flags]
    public enum BufferStatus { None = 0, Playing = 1, BufferLost = 2, Looping = 4 }

    [Flags]
    public enum LockFlags { None = 0, FromWriteCursor = 1, EntireBuffer = 2 }

    [Flags]
    public enum PlayFlags { None = 0, Looping = 1 }

    public class DeviceInformation
    {
        public Guid DriverGuid { get; set; }
        public string Description { get; set; }
        public string ModuleName { get; set; }
    }

    public class DirectSound : IDisposable
    {
        public DirectSound() : this(Guid.Empty) { }

        public DirectSound(Guid driverGuid)
        {
            throw new DllNotFoundException("dsound.dll: no DirectSound device on this machine");
        }

        public static List<DeviceInformation> GetDevices() => new List<DeviceInformation>();

        public void SetCooperativeLevel(IntPtr windowHandle, CooperativeLevel cooperativeLevel) { }

        public void Dispose() { }
    }

    public class SoundBufferDescription
    {
        public BufferFlags Flags { get; set; }
        public int BufferBytes { get; set; }
        public WaveFormat Format { get; set; }
        public Guid AlgorithmFor3D { get; set; }
    }

    public class BufferCapabilities
    {
        public int BufferBytes { get; set; }
    }

    public struct NotificationPosition
    {
        public int Offset { get; set; }
        public WaitHandle WaitHandle { get; set; }
    }

    public abstract class SoundBuffer : IDisposable
    {
        public BufferCapabilities Capabilities { get; } = new BufferCapabilities();
        public int Status => 0;
        public int CurrentPosition { get; set; }
        public void Play(int priority, PlayFlags flags) { }
        public void Stop() { }
        public void Restore() { }
        public DataStream Lock(int offset, int sizeBytes, LockFlags flags, out DataStream secondPart)
        {
            secondPart = null;
            return new DataStream(Math.Max(sizeBytes, Capabilities.BufferBytes), true, true);
        }
        public void Unlock(DataStream firstPart, DataStream secondPart) { firstPart?.Dispose(); }
        public void Dispose() { }
    }

    public class PrimarySoundBuffer : SoundBuffer
    {
        public PrimarySoundBuffer(DirectSound dSound, SoundBufferDescription description) { }
    }

    public class SecondarySoundBuffer : SoundBuffer
    {
        public SecondarySoundBuffer(DirectSound dSound, SoundBufferDescription description) { Capabilities.BufferBytes = description.BufferBytes; }
        public void SetNotificationPositions(NotificationPosition[] positions) { }
    }
}
