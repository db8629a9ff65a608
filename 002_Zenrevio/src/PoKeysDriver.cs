/*
 * Drives PoKeys boards as both a panel view and a hardware provider. A driver object owns one
 * DispatchProxy and dictionaries of attached devices, and each nested device object holds pin,
 * analog, port and display buffers for one board. The constructor starts a background "PoKeys
 * handler" thread running Poll and then calls Initialize. Most members have no inline body: each
 * casts the object returned by Module.Invoke.Invoke for a numeric key to a matching delegate and
 * calls it with this instance first, so the work is bound at run time. Address and entry
 * enumeration walk devicesById lazily, and several interface members return fixed results or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using System.Runtime.CompilerServices;
using Module = Module1;
using BeldaLor;

/// <summary>
/// Implements IPanelView, IHardwareProvider and _UNt6v41OOFG57wCbJA9CFJ9w8GG, so most public
/// members here are interface entry points called by the host.
/// </summary>
class PoKeysDriver : IPanelView, IHardwareProvider, _UNt6v41OOFG57wCbJA9CFJ9w8GG
{
    private bool stopped = false;
    /// <summary>
    /// Per-board state: one instance per attached PoKeys device, built from the shared proxy and
    /// holding that board's buffers and worker settings.
    /// </summary>
    private class PoKeysDevice
    {
        /// <summary>
        /// DeviceNumber, firmwareVersion and firmwareRevision are filled by reference from the
        /// proxy in the constructor; DeviceNumber later becomes the serial string in entries and
        /// addresses.
        /// </summary>
        public int DeviceNumber; private bool backgroundLoop; private int firmwareVersion; private int firmwareRevision; private bool stopped; private DispatchProxy proxy;
        internal bool FastInterfaceEnabled;
        /// <summary>
        /// Sized to 55 in the constructor, one slot per pin index 0..54, and every slot starts as
        /// null.
        /// </summary>
        internal System.Nullable<bool>[] PinStates;
        internal System.Nullable<byte>[] PinDigitalValues;
        /// <summary>
        /// Sized to 25 in the constructor, each slot starting as null.
        /// </summary>
        internal System.Nullable<int>[] AnalogValues;
        /// <summary>
        /// outputPorts, lastOutputPorts, portDirty and portEnabled are all allocated with eight
        /// elements, so port indexes run 0..7.
        /// </summary>
        private System.Collections.Generic.List<byte> inputQueue, availablePins, outputQueue, encoderQueue; internal bool HasDigitalInputs, HasAnalogInputs; private byte[] outputPorts, lastOutputPorts; private bool[] portDirty, portEnabled; private bool outputsDirty; private byte statusByte, lastStatusByte; private bool[] pinOutputs; private byte[] displayData, lastDisplayData; private System.Collections.Generic.List<CyvoTor.HardwareAddress> mappedAddresses; private System.Threading.EventWaitHandle outputSignal;
        private bool isUsb; private string description; private System.Collections.Generic.Dictionary<char, byte> segmentMap;
        public bool IsUsb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isUsb;
            }
        }
        /// <summary>
        /// Recomputed on every read through the run-time delegate with no caching; GetEntries reads
        /// it once per device each time it is enumerated.
        /// </summary>
        public int InputCount
        {
            get
            {
                return ((GetInputCountDelegate)(object)Module.Invoke.Invoke(12751))(this);
            }
        }
        /// <summary>
        /// u is the driver's shared proxy, v marks a USB board, and w asks for a background loop,
        /// which is started only for non-USB boards.
        /// </summary>
        internal PoKeysDevice(DispatchProxy u, bool v, bool w)
        {
            // segmentMap maps a fixed set of characters to byte patterns; a character missing from
            // it has no entry in the dictionary.
            PinStates = new System.Nullable<bool>[55]; PinDigitalValues = new System.Nullable<byte>[55]; AnalogValues = new System.Nullable<int>[25]; inputQueue = new System.Collections.Generic.List<byte>(); availablePins = new System.Collections.Generic.List<byte>(); outputQueue = new System.Collections.Generic.List<byte>(); encoderQueue = new System.Collections.Generic.List<byte>(); outputPorts = new byte[8]; lastOutputPorts = new byte[8]; portDirty = new bool[8]; portEnabled = new bool[8]; displayData = new byte[16]; lastDisplayData = new byte[8]; mappedAddresses = new System.Collections.Generic.List<CyvoTor.HardwareAddress>(); segmentMap = new System.Collections.Generic.Dictionary<char, byte>() { { '0', 252 }, { '1', 96 }, { '2', 218 }, { '3', 242 }, { '4', 102 }, { '5', 182 }, { '6', 190 }, { '7', 224 }, { '8', 254 }, { '9', 246 }, { 'A', 238 }, { ' ', 0 }, { '.', 1 }, { '-', 2 }, { 'E', 158 }, { 'N', 236 }, { 'S', 182 }, { 'W', 124 },
            { 'H', 110 } };
            // The version is logged as firmwareVersion/16+1, then firmwareVersion%16, then the
            // revision, so firmwareVersion 35 with revision 7 logs "3.3.7". Fast interface is only
            // queried through IsEmpty when the static flag
            // _Es5uxCkefayDtlWdfiHE9D2L4Uy._P3lXPN5UgS0aOn0GwYx2gXosUBp is true, and otherwise it
            // is logged as disabled.
            proxy = u; isUsb = v; backgroundLoop = w; outputSignal = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset); u.TryReadTripleAt(ref DeviceNumber, ref firmwareVersion, ref firmwareRevision); bool
            x = false; if (_Es5uxCkefayDtlWdfiHE9D2L4Uy._P3lXPN5UgS0aOn0GwYx2gXosUBp) x = u.IsEmpty(); description = (v ? "USB" : "Ethernet") + " device #" + DeviceNumber.ToString(); Logger.Current.Log(DriverName,
            ("Attached PoKeys " + description + " fast interface is " + (x ? "enabled" : "disabled") + " Version: " + (firmwareVersion / 16 + 1).ToString() + "." + (firmwareVersion % 16).ToString() + "." + firmwareRevision.ToString()), false); for (byte y = 0;
            y < 55; y++)
            {
                // Pins 0..54 are all listed as available at start, matching the 55-slot pin
                // arrays.
                availablePins.Add(y);
            }
            if (!IsUsb)
            {
                // Non-USB boards get a proxy Flush before any background work starts, and only
                // then is the optional loop thread launched.
                u.Flush(); if (w)
                {
                    // Marked as a background thread so that it does not keep the process alive
                    // after the foreground threads end.
                    new System.Threading.Thread(new System.Threading.ThreadStart(RunBackgroundLoop)) { IsBackground = true }.Start();
                }
            }
        }
        private delegate int GetInputCountDelegate(PoKeysDevice device);
        private delegate void RefreshPinsDelegate(PoKeysDevice device);
        internal void RefreshPins()
        {
            ((RefreshPinsDelegate)(object)Module.Invoke.Invoke(12752))(this);
        }
        private delegate void SetLabelDelegate(PoKeysDevice device, string text);
        internal void SetLabel(string u)
        {
            ((SetLabelDelegate)(object)Module.Invoke.Invoke(12753))(this, u);
        }
        private delegate void ReadInputsDelegate(PoKeysDevice device);
        internal void ReadInputs()
        {
            ((ReadInputsDelegate)(object)Module.Invoke.Invoke(12754))(this);
        }
        private delegate void ApplyAddressMapDelegate(PoKeysDevice device, System.Collections.Generic.Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> map, bool flag);
        internal void ApplyAddressMap(System.Collections.Generic.Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> u, bool v)
        {
            ((ApplyAddressMapDelegate)(object)Module.Invoke.Invoke(12755))(this, u, v);
        }
        private delegate System.Nullable<bool> GetPinStateDelegate(PoKeysDevice device, CyvoTor.HardwareAddress address);
        internal System.Nullable<bool> GetPinState(CyvoTor.HardwareAddress u)
        {
            return ((GetPinStateDelegate)(object)Module.Invoke.Invoke(12756))(this, u);
        }
        private delegate void WriteStatusDelegate(PoKeysDevice device, byte status);
        internal void WriteStatus(byte u)
        {
            ((WriteStatusDelegate)(object)Module.Invoke.Invoke(12757))(this, u);
        }
        private delegate void RunBackgroundLoopDelegate(PoKeysDevice device);
        private void RunBackgroundLoop()
        {
            ((RunBackgroundLoopDelegate)(object)Module.Invoke.Invoke(12758))(this);
        }
        private delegate void ProcessReportsDelegate(PoKeysDevice device);
        internal void ProcessReports()
        {
            ((ProcessReportsDelegate)(object)Module.Invoke.Invoke(12759))(this);
        }
        private delegate void SetOutputPortsDelegate(PoKeysDevice device, bool[] ports);
        private void SetOutputPorts(bool[] u)
        {
            ((SetOutputPortsDelegate)(object)Module.Invoke.Invoke(12760))(this, u);
        }
        private delegate void FlushOutputsDelegate(PoKeysDevice device);
        private void FlushOutputs()
        {
            ((FlushOutputsDelegate)(object)Module.Invoke.Invoke(12761))(this);
        }
        private delegate void SetPinValueDelegate(PoKeysDevice device, CyvoTor.HardwareAddress address, bool value);
        internal void SetPinValue(CyvoTor.HardwareAddress u, bool v)
        {
            ((SetPinValueDelegate)(object)Module.Invoke.Invoke(12762))(this, u, v);
        }
        private delegate void SetEncoderBoolDelegate(PoKeysDevice device, int first, int second, bool value);
        /// <summary>
        /// Three overloads share this name and differ by value type (bool, double, string); the
        /// double and string forms also take the target address.
        /// </summary>
        internal void SetEncoderValue(int u, int v, bool w)
        {
            ((SetEncoderBoolDelegate)(object)Module.Invoke.Invoke(12763))(this, u, v, w);
        }
        private delegate void SetEncoderDoubleDelegate(PoKeysDevice device, int first, int second, double value, CyvoTor.HardwareAddress address);
        internal void SetEncoderValue(int u, int v, double w, CyvoTor.HardwareAddress x)
        {
            ((SetEncoderDoubleDelegate)(object)Module.Invoke.Invoke(12764))(this, u, v, w, x);
        }
        private delegate void SetEncoderStringDelegate(PoKeysDevice device, int first, int second, string value, CyvoTor.HardwareAddress address);
        internal void SetEncoderValue(int u, int v, string w, CyvoTor.HardwareAddress x)
        {
            ((SetEncoderStringDelegate)(object)Module.Invoke.Invoke(12765))(this, u, v, w, x);
        }
    }
    /// <summary>
    /// Used as the vendor string, the logger source and the driver field of every HardwareAddress
    /// built here, so any change alters all addresses this driver yields.
    /// </summary>
    public const string DriverName = "pokeys";
    /// <summary>
    /// Set from the four constructor flags in order: AutoConfig, useBackgroundThread, pollerEnabled
    /// and pokeysLog.
    /// </summary>
    private bool AutoConfig, useBackgroundThread, pollerEnabled, running, pokeysLog; private System.Threading.Thread handlerThread, outputThread; private DispatchProxy proxy; private int deviceCount, lastDeviceCount;
    /// <summary>
    /// devicesById is the collection that GetEntries and GetAddresses enumerate, so only devices
    /// present in it are reported.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, PoKeysDevice> devicesById = new System.Collections.Generic.Dictionary<int, PoKeysDevice>(); private System.Collections.Generic.Dictionary<string, PoKeysDevice> devicesBySerial = new System.Collections.Generic.Dictionary<string, PoKeysDevice>(); private System.Collections.Generic.Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> hardwareMap; private int mapVersion; private System.Collections.Generic.List<string> deviceNames = new System.Collections.Generic.List<string>(); private object syncRoot = new object();

    /// <summary>
    /// Copies an object graph by writing it with BinaryFormatter into a memory stream and reading
    /// it back; every type in the graph must be serializable or Serialize throws.
    /// </summary>
    static public T0 DeepClone<T0>(T0 u)
    {
        using (var v = new System.IO.MemoryStream())
        {
            var x = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            x.Serialize(v, u);
            // The position is rewound to 0 because the stream sits at its end after Serialize, and
            // deserializing from there would find no data.
            v.Position = 0; return (T0)x.Deserialize(v);
        }
    }

    internal PoKeysDriver(bool u, bool v, bool w, bool x)
    {
        // All fields and the proxy are assigned before handlerThread.Start, so Poll sees them set
        // when it begins. pokeysLog also switches on proxy debug logging, and Initialize runs on
        // the calling thread only after the poll thread is already running.
        running = true; AutoConfig = u; useBackgroundThread = v; pollerEnabled = w; pokeysLog = x; proxy = new DispatchProxy(); proxy.SetDebugLogging(x); handlerThread = new System.Threading.Thread(new System.Threading.ThreadStart(Poll)); handlerThread.Name = "PoKeys handler"; handlerThread.IsBackground = true; handlerThread.Start(); Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public System.Windows.Forms.TreeNode CreateTreeNode()
    {
        // Returns a fixed label node and shows no per-device detail.
        return new System.Windows.Forms.TreeNode("PoKeys library available");
    }
    private delegate void InitializeDelegate(PoKeysDriver driver);
    private void Initialize()
    {
        ((InitializeDelegate)(object)Module.Invoke.Invoke(12731))(this);
    }
    private delegate void RefreshDelegate(PoKeysDriver driver);
    private void RefreshDevices()
    {
        ((RefreshDelegate)(object)Module.Invoke.Invoke(12732))(this);
    }
    private delegate void PollDelegate(PoKeysDriver driver);
    private void Poll()
    {
        ((PollDelegate)(object)Module.Invoke.Invoke(12733))(this);
    }
    private delegate void StopDelegate(PoKeysDriver driver);
    public void OnStop()
    {
        ((StopDelegate)(object)Module.Invoke.Invoke(12734))(this);
    }
    private delegate void ResetDelegate(PoKeysDriver driver);
    private void Reset()
    {
        ((ResetDelegate)(object)Module.Invoke.Invoke(12735))(this);
    }
    private delegate void UpdateOutputsDelegate(PoKeysDriver driver);
    private void UpdateOutputs()
    {
        ((UpdateOutputsDelegate)(object)Module.Invoke.Invoke(12736))(this);
    }
    private delegate System.Collections.Generic.IEnumerable<string>
    GetDeviceNamesDelegate(PoKeysDriver driver);
    public System.Collections.Generic.IEnumerable<string>
    GetNames()
    {
        return ((GetDeviceNamesDelegate)(object)Module.Invoke.Invoke(12737))(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsActive()
    {
        // Always reports the driver as active, whatever the state of its devices.
        return true;
    }
    /// <summary>
    /// Does nothing: the color map, power, indicator mode and backlight requests are accepted and
    /// ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetColorMap(System.Collections.Generic.Dictionary<BeldaLor.IndicatorColor, int[]> u)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPowered(bool u)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicatorMode(CyvoTor.HardwareAddress u, bool v, bool w)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBacklight(bool u)
    {
    }
    private delegate void ClearStateDelegate(PoKeysDriver driver);
    public void Refresh4()
    {
        ((ClearStateDelegate)(object)Module.Invoke.Invoke(12738))(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown()
    {
    }
    /// <summary>
    /// A lazy iterator that yields one entry per device in devicesById, reading its DeviceNumber as
    /// the serial and InputCount. Changing the dictionary while a caller is still iterating throws
    /// InvalidOperationException.
    /// </summary>
    public System.Collections.Generic.IEnumerable<CyvoTor.HardwareEntry>
    GetEntries()
    {
        foreach (PoKeysDevice device in devicesById.Values)
        {
            yield return new HardwareEntry("Pokeys", DriverName, device.DeviceNumber.ToString(), 55, 55, false, true, true, device.InputCount, 24);
        }
    }
    private delegate void LoadAddressMapDelegate(
    PoKeysDriver driver, System.Collections.Generic.Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> map);
    public void SetHardwareMap(System.Collections.Generic.Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> u)
    {
        ((LoadAddressMapDelegate)(object)Module.Invoke.Invoke(12740))(this, u);
    }
    private delegate PoKeysDevice
    GetDeviceDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address);
    private PoKeysDevice
    GetDevice(CyvoTor.HardwareAddress u)
    {
        return ((GetDeviceDelegate)(object)Module.Invoke.Invoke(12741))(this, u);
    }
    private delegate System.Nullable<bool>
    GetInputStateDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address);
    public System.Nullable<bool>
    GetHardwareState(CyvoTor.HardwareAddress u)
    {
        return ((GetInputStateDelegate)(object)Module.Invoke.Invoke(12742))(this, u);
    }
    private delegate System.Nullable<int>
    ReadPinValueDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address);
    public System.Nullable<int>
    ReadIndex(CyvoTor.HardwareAddress u)
    {
        return ((ReadPinValueDelegate)(object)Module.Invoke.Invoke(12743))(this, u);
    }
    private delegate System.Nullable<int>
    ReadPinValueRangeDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address, int minimum, int maximum);
    public System.Nullable<int>
    ReadValue(CyvoTor.HardwareAddress u, int v, int w)
    {
        return ((ReadPinValueRangeDelegate)(object)Module.Invoke.Invoke(12744))(this, u, v, w);
    }
    private delegate System.Nullable<int>
    GetAnalogValueDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address);
    public System.Nullable<int>
    FindHardwareIndex(CyvoTor.HardwareAddress u)
    {
        return ((GetAnalogValueDelegate)(object)Module.Invoke.Invoke(12745))(this, u);
    }
    private delegate void SetAddressValueDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address, _SG0RksDUgS0L8Tw3BjCLYsmcAnd value);
    /// <summary>
    /// The SetIndicator overloads differ only by value type and each binds to its own run-time
    /// delegate.
    /// </summary>
    public void SetIndicator(CyvoTor.HardwareAddress u, _SG0RksDUgS0L8Tw3BjCLYsmcAnd v)
    {
        ((SetAddressValueDelegate)(object)Module.Invoke.Invoke(12746))(this, u, v);
    }
    private delegate void SetAddressIndicatorDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);
    public void SetIndicator(CyvoTor.HardwareAddress u, CyvoTor.IndicatorState v, BeldaLor.IndicatorColor w)
    {
        ((SetAddressIndicatorDelegate)(object)Module.Invoke.Invoke(12747))(this, u, v, w);
    }
    private delegate void SetAddressBoolDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address, bool value);
    public void SetIndicator(CyvoTor.HardwareAddress u, bool v)
    {
        ((SetAddressBoolDelegate)(object)Module.Invoke.Invoke(12748))(this, u, v);
    }
    private delegate void SetAddressDoubleDelegate(
    PoKeysDriver driver, CyvoTor.HardwareAddress address, double value);
    public void SetIndicator(CyvoTor.HardwareAddress u, double v)
    {
        ((SetAddressDoubleDelegate)(object)Module.Invoke.Invoke(12749))(this, u, v);
    }
    /// <summary>
    /// Yields the output addresses of every entry first, and then, per device, input addresses with
    /// bit 17 set (i | 131072) so they never collide with output indexes.
    /// </summary>
    public System.Collections.Generic.IEnumerable<CyvoTor.HardwareAddress>
    GetAddresses()
    {
        foreach (HardwareEntry entry in GetEntries())
        {
            // The count comes from the entry's outputs field, so the output indexes run from 0 to
            // outputs-1.
            for (int i = 0; i < entry.outputs; i++)
            {
                yield return new HardwareAddress(DriverName, entry.serialID, i, null, null, null);
            }
        }
        foreach (PoKeysDevice device in devicesById.Values)
        {
            if (device.HasDigitalInputs)
            {
                for (int i = 0; i < 64; i++)
                {
                    // Digital inputs use indexes 0..63 with the flag set, so i=5 gives 131077.
                    yield return new HardwareAddress(DriverName, device.DeviceNumber.ToString(), i | 131072, null, null, null);
                }
            }
            if (device.HasAnalogInputs)
            {
                // Analog inputs continue from 64 to 127, which gives flagged values
                // 131136..131199, so the digital and analog ranges never overlap.
                for (int i = 64; i < 128; i++)
                {
                    yield return new HardwareAddress(DriverName, device.DeviceNumber.ToString(), i | 131072, null, null, null);
                }
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Vendor()
    {
        // Returns the same constant used as the driver field of every address, keeping vendor and
        // address driver names identical.
        return DriverName;
    }
}
