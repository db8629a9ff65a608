/*
 * Exposes a single control-loading device as a hardware panel with an aileron axis and an elevator
 * axis. The private constructor builds one HardwareEntry and a map that gives Aileron index 6 and
 * Elevator index 5, both tied to _Ji2GKEjDSxURihG4CgXGn4P2fHf. Most interface members are empty,
 * return null, or return a constant. Instance, GetNames, GetEntries, ReadIndex and the nested
 * enumerators' MoveNext and GetEnumerator each get an object from Module1.Invoke.Invoke by an
 * integer key, cast it to a private delegate type and call it. Their results therefore come from
 * that delegate, not from these bodies.
 */
using Galberia_2_G1000UF;
using Galberia_2_G1000UF.Core;
using Galberia_2_G1000UF.SimConnectFS13;
using BeldaLor;
using CyvoTor;
using GalberiaInterface._9soZ79XaLO1jeqJav7bxCrUZC9BD;
using GalberiaInterface._JmY8SftuNG47RdurDaoXqELJpHx;
using GalberiaInterface._M5mO38ZBQmTtX8q6JEYemqLCj33V;
using GalberiaInterface._M5mO38ZBQmTtX8q6JEYemqLCj33V._Uf6sknF83B26vfS8QB5tePetgcc;
using GalberiaInterface._Uurr5lRot3HtXGFTsdbWWaF0qgS;
using GalberiaInterface._gB9Y8P0UIIBpDnp6JiqSJlKmwLmO;
using GalberiaInterface._i56oYHwxwjCm2eKmsJVX8fzEtzFq;
using GalberiaInterface._iah5l8de7qFKOgwdRWhP1v6M4cn7;
using GalberiaInterface
    .
    _2ZiDpjZ6jJjVBMaJrbXTilPVqeX8
    ;
using GalberiaInterface.Core;
using GalberiaInterface.enums;
using ObdeTro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal partial class McpControlLoader : IPanelView, IHardwareProvider
{
    /// <summary>
    /// The object comes from the InstanceProvider delegate under key 4485. The catch rethrows the
    /// same exception unchanged, so callers see the original error and stack.
    /// </summary>
    public static McpControlLoader Instance
    {
        get
        {
            try { return ((InstanceProvider)Module1.Invoke.Invoke(4485)).Invoke(); }
            catch { throw; }
        }
    }

    /// <summary>
    /// Returns the field itself rather than a copy, so changes made through this property change
    /// the map that the constructor filled.
    /// </summary>
    internal Dictionary<AxisTypeEnum, HardwareAddress> AxisAddresses
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this.axisAddresses; }
    }

    /// <summary>
    /// The constructor is private, so code outside this class cannot create an instance with new.
    /// </summary>
    private McpControlLoader()
    {
        this.axisEntry = new HardwareEntry("MCP Control Loading Axis", this._Ji2GKEjDSxURihG4CgXGn4P2fHf, "", 0, 0, false, false, false, AxisTypeEnum.Aileron, AxisTypeEnum.Aileron);
        // The map must exist before the next two lines, because they write through AxisAddresses,
        // which returns this field. If this line came later, the indexer would run on null and
        // throw NullReferenceException.
        this.axisAddresses = new Dictionary<AxisTypeEnum, HardwareAddress>();
        // The indexer assigns rather than adds, so setting an axis again replaces its address
        // instead of throwing on a duplicate key.
        this.AxisAddresses[AxisTypeEnum.Aileron] = new HardwareAddress(this._Ji2GKEjDSxURihG4CgXGn4P2fHf, "MCP", 6, "Aileron", "");
        this.AxisAddresses[AxisTypeEnum.Elevator] = new HardwareAddress(this._Ji2GKEjDSxURihG4CgXGn4P2fHf, "MCP", 5, "Elevator", "");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TreeNode CreateTreeNode()
    {
        // No tree node is supplied; callers get null.
        return null;
    }

    public IEnumerable<string> GetNames()
    {
        // Passes this instance to the LabelsProvider delegate under key 4486 and returns whatever
        // sequence it yields.
        try { return ((LabelsProvider)Module1.Invoke.Invoke(4486)).Invoke(this); }
        catch { throw; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public string GetName()
    {
        return "MCPControlLoad";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsActive()
    {
        // Reports active in every case; no state is checked.
        return true;
    }

    /// <summary>
    /// This setter and the power, switch, backlight, refresh, stop and shutdown methods below have
    /// empty bodies, so calling them changes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetColorMap(Dictionary<IndicatorColor, int[]> e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPowered(bool e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSwitch(HardwareAddress e, bool f, bool g)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBacklight(bool e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh4()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStop()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown()
    {
    }

    public IEnumerable<HardwareEntry> GetEntries()
    {
        // The result comes from the EntriesProvider delegate under key 4487, which receives this
        // instance.
        try { return ((EntriesProvider)Module1.Invoke.Invoke(4487)).Invoke(this); }
        catch { throw; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool? GetHardwareState(HardwareAddress e)
    {
        // Always null; no switch state is reported for any address.
        return default(bool?);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? ReadValue(HardwareAddress e, int f, int g)
    {
        // Always null, whatever the address and the two integer arguments.
        return default(int?);
    }

    public int? ReadIndex(HardwareAddress e)
    {
        // Both this instance and the address go to the IntValueProvider delegate under key 4488.
        // The nullable result is returned as is.
        try { return ((IntValueProvider)Module1.Invoke.Invoke(4488)).Invoke(this, e); }
        catch { throw; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? FindHardwareIndex(HardwareAddress e)
    {
        return default(int?);
    }

    /// <summary>
    /// All four SetIndicator overloads ignore their arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress e, _SG0RksDUgS0L8Tw3BjCLYsmcAnd f)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress e, IndicatorState f, IndicatorColor g)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress e, bool f)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress e, double f)
    {
    }

    private static McpControlLoader instance;

    private HardwareEntry axisEntry;

    /// <summary>
    /// Being readonly, this reference cannot be replaced after construction, but its entries can
    /// still change.
    /// </summary>
    private readonly Dictionary<AxisTypeEnum, HardwareAddress> axisAddresses;

    /// <summary>
    /// Each call site casts the fetched object to one of these delegate types. If the object is of
    /// another type, the cast throws InvalidCastException, and the catch rethrows it.
    /// </summary>
    private delegate McpControlLoader InstanceProvider();

    private delegate IEnumerable<string> LabelsProvider(McpControlLoader p0);

    private delegate IEnumerable<HardwareEntry> EntriesProvider(McpControlLoader p0);

    private delegate int? IntValueProvider(McpControlLoader p0, HardwareAddress p1);

    /// <summary>
    /// This class is both a string sequence and its own enumerator. It holds a state number, the
    /// current item and the id of the creating thread. MoveNext and the generic GetEnumerator hand
    /// this object to delegates under keys 4489 and 4490.
    /// </summary>
    private sealed class StringEnumerator : IEnumerable<string>, IEnumerable, IEnumerator<string>, IEnumerator, IDisposable
    {
        private int state;

        private string current;

        private int threadId;

        /// <summary>
        /// This field is public and set by whoever creates the enumerator, not by the constructor.
        /// </summary>
        public McpControlLoader Owner;

        [DebuggerHidden]
        public StringEnumerator(int e)
        {
            // The starting state comes from the caller; what each value means is decided by the
            // MoveNext delegate.
            state = e;
            // Records the managed id of the thread that created this object.
            threadId = Environment.CurrentManagedThreadId;
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IDisposable.Dispose()
        {
        }

        bool IEnumerator.MoveNext()
        {
            try { return ((MoveNextDelegate)Module1.Invoke.Invoke(4489)).Invoke(this); }
            catch { throw; }
        }

        string System.Collections.Generic.IEnumerator<string>.Current
        {
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.current; }
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IEnumerator.Reset()
        {
            // An enumeration cannot be restarted; ask the sequence for a new enumerator instead.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.current; }
        }

        [DebuggerHidden]
        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            try { return ((GetEnumeratorDelegate)Module1.Invoke.Invoke(4490)).Invoke(this); }
            catch { throw; }
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path forwards to the generic one, so both run the same delegate
            // under key 4490.
            return ((IEnumerable<string>)this).GetEnumerator();
        }

        private delegate bool MoveNextDelegate(McpControlLoader.StringEnumerator p0);

        private delegate IEnumerator<string> GetEnumeratorDelegate(McpControlLoader.StringEnumerator p0);
    }

    /// <summary>
    /// Mirrors StringEnumerator for HardwareEntry items, with MoveNext and GetEnumerator going to
    /// delegates under keys 4491 and 4492.
    /// </summary>
    private sealed class HardwareEntryEnumerator : IEnumerable<HardwareEntry>, IEnumerable, IEnumerator<HardwareEntry>, IEnumerator, IDisposable
    {
        private int state;

        private HardwareEntry current;

        private int threadId;

        public McpControlLoader Owner;

        [DebuggerHidden]
        public HardwareEntryEnumerator(int e)
        {
            state = e;
            // Stores the creating thread's managed id next to the starting state.
            threadId = Environment.CurrentManagedThreadId;
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IDisposable.Dispose()
        {
        }

        bool IEnumerator.MoveNext()
        {
            try { return ((MoveNextDelegate)Module1.Invoke.Invoke(4491)).Invoke(this); }
            catch { throw; }
        }

        HardwareEntry System.Collections.Generic.IEnumerator<HardwareEntry>.Current
        {
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.current; }
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IEnumerator.Reset()
        {
            // As in StringEnumerator, Reset always throws NotSupportedException.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.current; }
        }

        [DebuggerHidden]
        IEnumerator<HardwareEntry> IEnumerable<HardwareEntry>.GetEnumerator()
        {
            try { return ((GetEnumeratorDelegate)Module1.Invoke.Invoke(4492)).Invoke(this); }
            catch { throw; }
        }

        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards to the generic GetEnumerator so both interfaces share the delegate under
            // key 4492.
            return ((IEnumerable<HardwareEntry>)this).GetEnumerator();
        }

        private delegate bool MoveNextDelegate(McpControlLoader.HardwareEntryEnumerator p0);

        private delegate IEnumerator<HardwareEntry> GetEnumeratorDelegate(McpControlLoader.HardwareEntryEnumerator p0);
    }
}
