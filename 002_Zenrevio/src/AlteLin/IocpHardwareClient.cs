/*
 * Connects the program to hardware over TCP, exposing it through the panel-view and
 * hardware-provider interfaces. Construction stores the address and port, then starts background
 * listen and poll loops at once. Most members hold no logic of their own: each fetches a handler
 * by number from Module1.Invoke, casts it to a matching delegate type, and calls it with this
 * instance plus its arguments. The class itself keeps only the connection, reader, writer and
 * thread references, the lookup maps, and the cached output and level values for those handlers to
 * share.
 */
using BeldaLor;
using CyvoTor;
using GalberiaDLL.Globals;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using UsbWrapper;

namespace AlteLin
{
    public class IocpHardwareClient : IPanelView, IHardwareProvider
    {
        /// <summary>
        /// Same text as the second argument given to _hardwareEntry.
        /// </summary>
        public const string ConnectionKey = "iocp";

        /// <summary>
        /// IsConnected checks only whether this is non-null; no shown member assigns it.
        /// </summary>
        TcpClient _client;
        Thread _readThread;
        Thread _listenThread;
        Thread _pollThread;
        /// <summary>
        /// Stays null until SetColorMap stores the caller's dictionary, which is kept by reference.
        /// </summary>
        Dictionary<BeldaLor.IndicatorColor, int[]> _colorMap;
        Dictionary<DeviceElement, HardwareAddress[]> _addressMap;
        List<HardwareAddress> _addresses;
        bool _powered;
        StreamReader reader;
        StreamWriter writer;

        string _address;
        string _port;

        List<int> LEDStates;
        List<int> PWMStates;
        /// <summary>
        /// Built once per instance with fixed arguments.
        /// </summary>
        HardwareEntry _hardwareEntry = new HardwareEntry("IOCP", "iocp", "0", 9999, 9999, true, false, true, 9999, 9999);
        /// <summary>
        /// Created empty rather than null, as is _levelValues.
        /// </summary>
        Dictionary<int, int> _outputValues = new Dictionary<int, int>();
        /// <summary>
        /// Starts at the earliest DateTime, so it compares earlier than any real timestamp.
        /// </summary>
        DateTime _lastUpdate = DateTime.MinValue;
        /// <summary>
        /// Created with a fixed caption before any connection exists.
        /// </summary>
        TreeNode _statusNode = new TreeNode("Initialising");
        Dictionary<int, int> _levelValues = new Dictionary<int, int>();

        /// <summary>
        /// Field initialisers run before this body, and _address and _port are set before either
        /// thread starts, so both loops see them. The loops may begin running before the
        /// constructor returns. Marking them as background threads means they do not keep the
        /// process alive on exit. _readThread is not started here.
        /// </summary>
        public IocpHardwareClient(string address, string port)
        {
            _address = address;
            _port = port;

            _listenThread = new Thread(new ThreadStart(ListenLoop));
            _listenThread.IsBackground = true;
            _listenThread.Start();

            _pollThread = new Thread(new ThreadStart(PollLoop));
            _pollThread.IsBackground = true;
            _pollThread.Start();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object for this number is another delegate
        /// type, and calling a null delegate throws NullReferenceException. Every forwarding member
        /// below has the same failure modes.
        /// </summary>
        void AcceptClient(TcpClient client) => ((ClientAcceptHandler)Module1.Invoke.Invoke(12695))(this, client);

        void Disconnect() => ((DisconnectHandler)Module1.Invoke.Invoke(12696))(this);

        /// <summary>
        /// Reports only whether a client reference is held, not whether the socket is still open.
        /// </summary>
        public bool IsConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _client != null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool on) { }

        void ReadLoop() => ((ReadLoopHandler)Module1.Invoke.Invoke(12697))(this);

        void SendLine(string line) => ((SendLineHandler)Module1.Invoke.Invoke(12698))(this, line);

        void ListenLoop() => ((ListenLoopHandler)Module1.Invoke.Invoke(12699))(this);

        public TreeNode CreateTreeNode() => ((GetStatusNodeHandler)Module1.Invoke.Invoke(12700))(this);

        public IEnumerable<HardwareEntry> GetHardwareEntries() => ((GetHardwareEntriesHandler)Module1.Invoke.Invoke(12701))(this);

        public int? FindHardwareIndex(HardwareAddress address) => ((GetAddressIndexHandler)Module1.Invoke.Invoke(12702))(this, address);

        public IEnumerable<string> GetNames() => ((GetPortNamesHandler)Module1.Invoke.Invoke(12703))(this);

        /// <summary>
        /// Returns true regardless of state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive() { return true; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> colorMap) { _colorMap = colorMap; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool powered) { _powered = powered; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnStop() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown() { }

        /// <summary>
        /// Block-bodied but forwards the map exactly as the expression-bodied members do.
        /// </summary>
        public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map) { ((SetAddressMapHandler)Module1.Invoke.Invoke(12704))(this, map); }

        public string GetVersion() => ((GetVersionHandler)Module1.Invoke.Invoke(12705))(this);

        public void Refresh3() => ((RefreshHandler)Module1.Invoke.Invoke(12706))(this);

        /// <summary>
        /// Passes min and max through unchanged; any range handling is done by the handler.
        /// </summary>
        public int? ReadValue(HardwareAddress address, int min, int max) => ((ReadValueHandler)Module1.Invoke.Invoke(12707))(this, address, min, max);

        public int? ReadIndex(HardwareAddress address) => ((ReadIndexHandler)Module1.Invoke.Invoke(12708))(this, address);

        public bool? GetHardwareState(HardwareAddress address) => ((ReadFlagHandler)Module1.Invoke.Invoke(12709))(this, address);

        /// <summary>
        /// C# picks among the three SetIndicator overloads by argument type: a state with a colour,
        /// a bool, or a double level. Each goes to a different handler number.
        /// </summary>
        public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color) => ((SetIndicatorHandler)Module1.Invoke.Invoke(12710))(this, address, state, color);

        public void SetIndicator(HardwareAddress address, bool on) => ((SetFlagHandler)Module1.Invoke.Invoke(12711))(this, address, on);

        public void SetIndicator(HardwareAddress address, double level) => ((SetLevelHandler)Module1.Invoke.Invoke(12712))(this, address, level);

        public void Refresh4() => ((FlushHandler)Module1.Invoke.Invoke(12713))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOutput(HardwareAddress address, bool value, bool force) { }

        /// <summary>
        /// Returns a fixed name whose letters match ConnectionKey in upper case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ConnectionName() { return "IOCP"; }

        void PollLoop() => ((PollLoopHandler)Module1.Invoke.Invoke(12714))(this);

        /// <summary>
        /// Each delegate takes the owning client first, followed by the same parameters as the
        /// member that invokes it.
        /// </summary>
        delegate void ClientAcceptHandler(IocpHardwareClient owner, TcpClient client);
        delegate void DisconnectHandler(IocpHardwareClient owner);
        delegate void ReadLoopHandler(IocpHardwareClient owner);
        delegate void SendLineHandler(IocpHardwareClient owner, string line);
        delegate void ListenLoopHandler(IocpHardwareClient owner);
        delegate TreeNode GetStatusNodeHandler(IocpHardwareClient owner);
        delegate IEnumerable<HardwareEntry> GetHardwareEntriesHandler(IocpHardwareClient owner);
        delegate int? GetAddressIndexHandler(IocpHardwareClient owner, HardwareAddress address);
        delegate IEnumerable<string> GetPortNamesHandler(IocpHardwareClient owner);
        delegate void SetAddressMapHandler(IocpHardwareClient owner, Dictionary<DeviceElement, HardwareAddress[]> map);
        delegate string GetVersionHandler(IocpHardwareClient owner);
        delegate void RefreshHandler(IocpHardwareClient owner);
        delegate int? ReadValueHandler(IocpHardwareClient owner, HardwareAddress address, int min, int max);
        delegate int? ReadIndexHandler(IocpHardwareClient owner, HardwareAddress address);
        delegate bool? ReadFlagHandler(IocpHardwareClient owner, HardwareAddress address);
        delegate void SetIndicatorHandler(IocpHardwareClient owner, HardwareAddress address, IndicatorState state, BeldaLor.IndicatorColor color);
        delegate void SetFlagHandler(IocpHardwareClient owner, HardwareAddress address, bool on);
        delegate void SetLevelHandler(IocpHardwareClient owner, HardwareAddress address, double level);
        delegate void FlushHandler(IocpHardwareClient owner);
        delegate void PollLoopHandler(IocpHardwareClient owner);
    }
}
