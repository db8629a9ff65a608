/*
 * Exposes a set of UDP-connected hardware boards to the host through several indicator and
 * hardware interfaces. Building the panel starts a background reader thread. Boards are kept in
 * the static ConnectionsByPort dictionary, which GetLabels reads under a lock to list each board.
 * Several interface methods have empty bodies, so indicator and power calls routed here change no
 * board state in this class. The nested SismoBoard holds fixed-size per-board input, output and
 * display buffers, and static tables map each board type to a descriptor and to the sub-panels it
 * carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace Aircraft_Systems
{
    internal partial class HardwarePanel : IServiceTarget, IGlobalIndicatorTarget, IIndicatorSink, IHardwareSource
    {
        #region "Singleton pattern"
        private static HardwarePanel _instance;
        #endregion

        /// <summary>
        /// Each EntryDefinition can map to several hardware addresses, hence the array value.
        /// </summary>
        private Dictionary<EntryDefinition, HardwareAddress[]> addressMap;

        TreeNode treeCP = new TreeNode();
        List<HardwareAddress> lightList = new List<HardwareAddress>();
        List<HardwareAddress> hwList = new List<HardwareAddress>();

        /// <summary>
        /// The constructor is private, so instances can only be created from inside this class.
        /// </summary>
        private HardwarePanel()
        {
            // Each construction starts its own thread; IsBackground lets the process exit without
            // waiting for it.
            new Thread(this.SimWConnectThreadRun)
            {
                Name = "Sismo reader",
                IsBackground = true
            }.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendIndToSismo(HardwareAddress address, DisplayData data)
        {
        }

        /// <summary>
        /// Builds one display label per connected board, using the format traced below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetLabels()
        {
            // Because this is an iterator, the lock is taken at the first MoveNext and held across
            // every yield until the loop ends or the enumerator is disposed. A caller that stops
            // early without disposing keeps the dictionary locked. Monitor locks belong to one
            // thread, so enumeration must also finish on the thread that started it.
            lock (ConnectionsByPort)
            {
                foreach (SismoBoard board in ConnectionsByPort.Values)
                {
                    // Arguments are reordered: label, decimal address, then high and low address
                    // bytes in hex. For a board whose Address is 1154 and whose label is X, 1154
                    // >> 8 = 4 and 1154 & 255 = 130, giving "X 1154 (04:82)".
                    yield return string.Format("{2} {3} ({0:X2}:{1:X2})", board.Address >> 8, board.Address & 255, board.Descriptor.Label, board.Address);
                }
            }
        }

        public string GetName()
        {
            return "Cockpit Extension module";
        }

        public bool IsEnabled()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> varInits)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool state)
        {
        }

        public void Flush()
        {
            // nothing to be done
        }

        public void SetIndicatorPair(GlobalEntityId globalEntityId, bool sigFo, bool sigCo)
        {
            // nothing to to really
        }

        private static Dictionary<GlobalEntityEnum, ModuleNode> cachedGetVarEnum = new Dictionary<GlobalEntityEnum, ModuleNode>();

        private static Dictionary<int, int[]> ledGroups = new Dictionary<int, int[]>();

        /// <summary>
        /// Shared by every instance and keyed by an int port. GetLabels locks this dictionary
        /// object itself, so writers must lock the same instance to avoid changing it
        /// mid-enumeration.
        /// </summary>
        public static Dictionary<int, SismoBoard> ConnectionsByPort = new Dictionary<int, SismoBoard>();

        #region "structs"

        /// <summary>
        /// Plain data holder. The nullable fields tell "not set" apart from a real zero.
        /// </summary>
        public class ModuleNode
        {
            public ModuleNode[] Nodes;
            public ModuleNode[] Links;
            public int Index;
            public bool IsVisible;
            public int Address;
            public int? MinValue;
            public int? MaxValue;
            public int DefaultValue;
            public int Precision;
            public int? Offset;
            public int Scale;
            public int? Limit;
            public int? Threshold;
            public int? Mask;
            public int Width;
            public int? Slot;
            public DisplayModel.DisplayStyle Module;

            /// <summary>
            /// Empty arrays and these defaults mean a freshly built node never holds null index
            /// arrays and starts with a multiplier of 1 and a ceiling of 255.
            /// </summary>
            public int[] ChildIndices = new int[0];
            public int[] ValueIndices = new int[0];
            public int Multiplier = 1;
            public int Ceiling = 255;

            public ModuleNode()
            {
            }
        }

        public partial class SismoBoard
        {
            /// <summary>
            /// Board address, as shown in the GetLabels output.
            /// </summary>
            public int Address;
            public int? Group;
            /// <summary>
            /// All buffers below get fixed sizes in the constructor: 64 entries for the bit arrays,
            /// 16 for the segment arrays, 32 for the byte value arrays and 15 for wheelsRawData.
            /// </summary>
            private bool[] inputBits;
            private bool[] lastInputBits;
            private bool[] outputBits;
            private bool[] lastOutputBits;
            private bool[] pendingBits;
            private bool[] changedBits;
            private byte[] segmentBytes;
            private bool[] segmentDirty;
            private byte[] outputValues;
            private byte[] sentValues;
            private byte[] analogValues;
            private int[] wheelsRawData;
            private bool initDone;
            private bool connected;
            private bool powered;
            private int packetCounter;
            private UdpClient connection;
            private IPEndPoint endpoint;
            private byte sequenceNumber;
            internal Dictionary<int, bool[]> pageCache;
            public int? ActiveModule;
            public bool IsMotherboard;
            public ModuleDescriptor Descriptor;
            private bool powerFlag;
            private bool connectedFlag;

            /// <summary>
            /// The arrays are allocated before Descriptor is set and before InitializeOutputs runs,
            /// so that call sees fully sized buffers.
            /// </summary>
            internal SismoBoard(int address, IPEndPoint endpoint, int moduleType)
            {
                inputBits = new bool[64];
                lastInputBits = new bool[64];
                outputBits = new bool[64];
                lastOutputBits = new bool[64];
                pendingBits = new bool[64];
                changedBits = new bool[64];
                segmentBytes = new byte[16];
                segmentDirty = new bool[16];
                outputValues = new byte[32];
                sentValues = new byte[32];
                analogValues = new byte[32];
                wheelsRawData = new int[15];
                Address = address;
                this.endpoint = endpoint;
                // Matches moduleType against each descriptor's numeric Address. With no match,
                // FirstOrDefault returns a default struct whose Module is 0 and whose Label is
                // null. Because no HardwareModule member equals 0, such a board is not treated as
                // a motherboard.
                Descriptor = descriptors.Where(d => d.Address == moduleType).FirstOrDefault();
                // The client is created without binding or connecting; the target endpoint is kept
                // separately in the endpoint field.
                connection = new UdpClient();
                IsMotherboard = Descriptor.Module == HardwareModule.Motherboard;
                // Only non-motherboard boards, including unmatched types, get their outputs
                // initialized here.
                if (!IsMotherboard)
                {
                    InitializeOutputs();
                }
            }

            /// <summary>
            /// Lists the sub-panels carried by four board types. Each availableModulesEnum member
            /// appears in exactly one list: 15 + 10 + 15 + 6 = 46. Motherboard and Mcp have no
            /// entry, so indexing with them throws KeyNotFoundException; use TryGetValue for those
            /// types.
            /// </summary>
            public static Dictionary<HardwareModule, availableModulesEnum[]> modulesByType =
                new Dictionary<HardwareModule, availableModulesEnum[]>
                {
                    {
                        HardwareModule.ForwardOverhead, new []{
                            availableModulesEnum.FltControls,
                            availableModulesEnum.NAVIGATION,
                            availableModulesEnum.ELEC,
                            availableModulesEnum.STBYPWR,
                            availableModulesEnum.GENERATORS,
                            availableModulesEnum.OHCENTER,
                            availableModulesEnum.WINDOWHEAT,
                            availableModulesEnum.HYDRAULIC,
                            availableModulesEnum.DOORS,
                            availableModulesEnum.CABTEMP,
                            availableModulesEnum.BLEED,
                            availableModulesEnum.PRESSURIZATION,
                            availableModulesEnum.OHLOWER,
                            availableModulesEnum.ANTIICE,
                            availableModulesEnum.FUEL
                        }
                      },
                      {
                        HardwareModule.AftOverhead, new []{
                            availableModulesEnum.Elt,
                            availableModulesEnum.LEDEVICES,
                            availableModulesEnum.Irs,
                            availableModulesEnum.DOME,
                            availableModulesEnum.ASPOBS,
                            availableModulesEnum.Oxygen,
                            availableModulesEnum.FLTREC,
                            availableModulesEnum.STALLWARN,
                            availableModulesEnum.CABALT,
                            availableModulesEnum.Eec
                        }
                      },
                      {
                        HardwareModule.PEDESTAL, new []{
                            availableModulesEnum.Com1,
                            availableModulesEnum.NAV1,
                            availableModulesEnum.Adf1,
                            availableModulesEnum.Asp1,
                            availableModulesEnum.Com2,
                            availableModulesEnum.NAV2,
                            availableModulesEnum.Adf2,
                            availableModulesEnum.Asp2,
                            availableModulesEnum.FIREPANEL,
                            availableModulesEnum.CARGOFIRE,
                            availableModulesEnum.WXRADAR,
                            availableModulesEnum.Atc,
                            availableModulesEnum.TRIM,
                            availableModulesEnum.SELCAL,
                            availableModulesEnum.CABDOOR
                        }
                      },
                      {
                        HardwareModule.Mip, new []{
                            availableModulesEnum.GEAR,
                            availableModulesEnum.AUTOBRAKE,
                            availableModulesEnum.MIPLOWER,
                            availableModulesEnum.Gpws,
                            availableModulesEnum.FOWING,
                            availableModulesEnum.CPTWING
                        }
                      }
                };

            /// <summary>
            /// Holds one descriptor per HardwareModule member. Each descriptor's Address is that
            /// member's numeric value, which the constructor's lookup relies on.
            /// </summary>
            public static List<ModuleDescriptor> descriptors = new List<ModuleDescriptor>
            {
                new ModuleDescriptor(HardwareModule.Motherboard, "Sismo Mother Board"),
                new ModuleDescriptor(HardwareModule.Mcp, "Sismo MCP"),
                new ModuleDescriptor(HardwareModule.Mip, "Sismo MIP"),
                new ModuleDescriptor(HardwareModule.PEDESTAL, "Sismo Pedestal"),
                new ModuleDescriptor(HardwareModule.ForwardOverhead, "Sismo FWD Overhead"),
                new ModuleDescriptor(HardwareModule.AftOverhead, "Sismo AFT Overhead")
            };

            /// <summary>
            /// Maps each supported character to the byte sent to a segment display. Only the listed
            /// characters have entries, with no lowercase letters, so an indexer lookup on any
            /// other character throws KeyNotFoundException.
            /// </summary>
            private static Dictionary<char, byte> _symbolTable = new Dictionary<char, byte>
            {
                {'0', 0x7e},
                {'1', 0x30},
                {'2', 0x6d},
                {'3', 0x79},
                {'4', 0x33},
                {'5', 0x5b},
                {'6', 0x5f},
                {'7', 0x70},
                {'8', 0x7F},
                {'9', 0x7b},
                {' ', 0x00},
                {'.', 0x80},
                {'-', 1},
                {'A', 0x77},
                {'E', 0x4f},
                {'F', 0x47},
                {'I', 0x30},
                {'L', 0x0e},
                {'N', 0x76},
                {'P', 0x67},
                {'S', 0x5b},
                {'W', 0x3e},
                {'H', 0x17}
            };

            /// <summary>
            /// Ties a board type to its display label and to the numeric code used to identify it.
            /// </summary>
            internal struct ModuleDescriptor
            {
                public HardwareModule Module { get; set; }

                public int Address { get; set; }

                public string Label { get; set; }

                internal ModuleDescriptor(HardwareModule module, string label) : this()
                {
                    Label = label;
                    // Address is the enum value itself, so HardwareModule.ForwardOverhead gives
                    // 1154.
                    Address = (int)module;
                    Module = module;
                }
            }

            /// <summary>
            /// These values serve as the type codes matched in the SismoBoard constructor, so
            /// changing one changes which boards are recognised.
            /// </summary>
            public enum HardwareModule
            {
                Motherboard = 1026,
                Mcp = 1151,
                Mip = 1152,
                PEDESTAL = 1153,
                ForwardOverhead = 1154,
                AftOverhead = 1155
            }

            /// <summary>
            /// Values are implicit, running from 0 to 45 in declaration order, so reordering or
            /// inserting members changes every following numeric value.
            /// </summary>
            public enum availableModulesEnum
            {
                Com1,
                NAV1,
                Adf1,
                Asp1,
                Com2,
                NAV2,
                Adf2,
                Asp2,
                FIREPANEL,
                CARGOFIRE,
                WXRADAR,
                Atc,
                TRIM,
                SELCAL,
                CABDOOR,
                Elt,
                LEDEVICES,
                Irs,
                DOME,
                ASPOBS,
                Oxygen,
                FLTREC,
                STALLWARN,
                CABALT,
                Eec,
                FltControls,
                NAVIGATION,
                ELEC,
                STBYPWR,
                GENERATORS,
                OHCENTER,
                WINDOWHEAT,
                HYDRAULIC,
                DOORS,
                CABTEMP,
                BLEED,
                PRESSURIZATION,
                OHLOWER,
                ANTIICE,
                FUEL,
                GEAR,
                AUTOBRAKE,
                MIPLOWER,
                Gpws,
                FOWING,
                CPTWING
            }
        }

        #endregion "structs"
    }
}
