/*
 * Provides a panel device for the bridge whose interface methods mostly return fixed answers. It
 * always reports connected and a fixed name, keeps a backlight flag, and ignores indicator and
 * switch updates. A channel base stores its port name, grid size and byte address when built,
 * allocates a data buffer, and starts a background writer thread with an auto-reset wake signal. A
 * derived call handler adds static lookup tables shared by every instance, along with per-instance
 * state buffers and value dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace FlightSimBridge
{
  internal partial class EntityBridge : IPanelDevice, IIndicatorPanel
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TreeNode CreateTreeNode()
    {
      // Returns the driverNode field rather than building a new node, so every caller gets
      // whatever node that field holds at the time.
      return driverNode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsConnected()
    {
      // Returns true unconditionally, so callers never see this device as disconnected, whatever
      // state its channels are in.
      return true;
    }

    /// <summary>
    /// Has an empty body, so the colour map passed in has no effect here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicators(Dictionary<IndicatorColor, int[]> map)
    {
    }

    /// <summary>
    /// Has an empty body, so the address, state and managed flag are all ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSwitchState(HardwareAddress pAddress, bool pState, bool pGalberiaManaged)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBacklight(bool pSet)
    {
      // Only records the requested backlight state in a field; nothing in this method sends it to
      // hardware.
      backlightOn = pSet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDeviceName()
    {
      // Returns the same literal for every instance.
      return "CymeLor";
    }

    /// <summary>
    /// Static, so one slot is shared across all bridges; it starts as null.
    /// </summary>
    private static EntityBridge instance = null;
    private static int defaultInterval = 500;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarkInitialized()
    {
      // Setting IsActive is the only step here, so whatever reads IsActive sees the bridge as
      // initialized from this point on.
      IsActive = true;
    }

    private partial class EntityChannelBase
    {
      public delegate void ChangedEventHandler();
      private ChangedEventHandler changeHandler;
      private string portName;
      private Thread writerThread;
      internal byte[] dataBuffer;
      /// <summary>
      /// Auto-reset means each Set releases a single waiting thread and the handle then clears
      /// itself, so a signal is consumed once rather than left raised.
      /// </summary>
      private EventWaitHandle writeSignal = new EventWaitHandle(false, EventResetMode.AutoReset);

      /// <summary>
      /// DateTime.MinValue marks that no activity has been recorded yet.
      /// </summary>
      internal DateTime lastActivity = DateTime.MinValue;
      internal PacketIO.PacketWriter lastCommand;
      internal bool isOpen;
      internal bool isClosed;
      /// <summary>
      /// The clsName argument becomes both the port name and part of the thread name, size becomes
      /// columns and nr becomes rows. The address is cast to a byte, so for example 300 is stored
      /// as 44.
      /// </summary>
      internal EntityChannelBase(string clsName, int size, int nr, int addr)
      {
        portName = clsName;
        rows = nr;
        columns = size;
        address = (byte)addr;
        // CreateBuffer is called only after rows, columns and address have been assigned.
        dataBuffer = CreateBuffer();
        writerThread = new Thread(WriteLoop);
        writerThread.Name = "Cymelor USB " + clsName + " writer";
        // As a background thread, the writer does not keep the process alive once the foreground
        // threads have ended.
        writerThread.IsBackground = true;
        writerThread.Start();
      }

      private byte[] readBuffer = new byte[256];
      private Queue<byte[]> outgoingQueue = new Queue<byte[]>();
      private List<byte> pendingBytes = new List<byte>();
      private byte address;
      private int rows;
      private int columns;
      private byte[] reportBuffer;
      /// <summary>
      /// Starts timing as soon as the channel is created, so any elapsed reading is measured from
      /// construction.
      /// </summary>
      private readonly Stopwatch clock = Stopwatch.StartNew();

      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual void Reset()
      {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void Flush()
      {
        // Flush is Write called with null, so any flush handling depends on how Write treats a
        // null argument.
        Write(null);
      }

      /// <summary>
      /// Virtual hook; the base version does nothing, so only subclasses that override it act on a
      /// tick.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal virtual void Tick()
      {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal virtual void Update()
      {
        // By default an update only calls Sleep with 5; subclasses override this method to do real
        // work.
        Sleep(5);
      }
    }

    private partial class EntityCallHandler : EntityBridge.EntityChannelBase
    {
      private bool autoRefresh;
      private bool busy;
      private bool backlightOn;
      private bool isLocked;

      /// <summary>
      /// These tables are static, so every call handler shares them, and nothing in this part
      /// assigns them.
      /// </summary>
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState> displayCodes;
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState> ledCodes;
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState> switchCodes;
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState[]> segmentCodes;
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState> digitCodes;
      private static Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState> alarmCodes;
      private static Dictionary<byte, Dictionary<ObdeTro.GlobalEntityEnum, EntityCallHandler.EntityState>> codeTablesByPage;
      private static List<EntityQuery> frameTemplates;
      private static Dictionary<int, byte[]> rawFrames;
      private static Dictionary<int, Dictionary<int, byte[]>> nestedFrames;
      private static Dictionary<byte, string> labelTableA;
      private static Dictionary<byte, string> labelTableB;
      private static Dictionary<byte, string> labelTableC;
      private static Dictionary<byte, string> labelTableD;
      private static Dictionary<byte, string> labelTableE;
      private static Dictionary<byte, string> labelTableF;
      private static Dictionary<byte, string> labelTableG;
      private static Dictionary<byte, string> labelTableH;
      private static Dictionary<byte, string> labelTableI;
      private static Dictionary<byte, string> labelTableJ;
      private static Dictionary<byte, Dictionary<byte, string>> nestedLabelTables;
      private static Dictionary<byte, Dictionary<int, int>> nestedCodeMaps;
      private static Dictionary<byte, string> shortLabels;
      private bool isReady;

      private static Dictionary<char, int> charWidths;
      private static Dictionary<char, int> charOffsets;
      private static Dictionary<char, ulong> charBitsA;
      private static Dictionary<char, ulong> charBitsB;
      private static Dictionary<char, ulong> charBitsC;
      private int? pendingIndex;
      private DateTime lastSent;
      private DateTime lastReceived;
      /// <summary>
      /// MinValue means no update has happened yet, so any elapsed-time comparison against it will
      /// look very old.
      /// </summary>
      private DateTime lastUpdate = DateTime.MinValue;
      private PanelStateBuffer panelState = new PanelStateBuffer();
      private GaugeStateBuffer gaugeState = new GaugeStateBuffer();
      private SwitchStateBuffer switchState = new SwitchStateBuffer();
      private KnobStateBuffer knobState = new KnobStateBuffer();
      /// <summary>
      /// Three byte keys nest down to a byte array, giving one array per combination of three
      /// bytes.
      /// </summary>
      private Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>> deviceTables = new Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>>();
      private Dictionary<byte, Dictionary<byte, byte[]>> pageTables = new Dictionary<byte, Dictionary<byte, byte[]>>();
      private Dictionary<ObdeTro.GlobalEntityEnum, double> doubleValues = new Dictionary<ObdeTro.GlobalEntityEnum, double>();
      private Dictionary<byte, List<byte>> byteLists = new Dictionary<byte, List<byte>>();
      private Dictionary<ObdeTro.GlobalEntityEnum, bool> boolValues = new Dictionary<ObdeTro.GlobalEntityEnum, bool>();
      private Dictionary<ObdeTro.GlobalEntityEnum, double> scaledValues = new Dictionary<ObdeTro.GlobalEntityEnum, double>();
      private Dictionary<ObdeTro.GlobalEntityEnum, int> intValues = new Dictionary<ObdeTro.GlobalEntityEnum, int>();

      /// <summary>
      /// Builds a 32-column, 32-row channel at address 0, and its writer thread is named "Cymelor
      /// USB SimBox writer".
      /// </summary>
      internal EntityCallHandler() : base("SimBox", 32, 32, 0)
      {
      }
    }
  }
}
