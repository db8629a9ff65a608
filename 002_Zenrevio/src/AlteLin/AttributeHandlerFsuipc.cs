/*
 * Declares an FSUIPC-backed panel and two small address types. The panel offers a fixed list of
 * eight data-width hardware entries under one shared tree node. FsuipcPanel attaches bridge start
 * and stop handlers in its static constructor. NamedOffset instances register themselves in a
 * static registry keyed by string. FsuipcAddress unpacks a single int into kind, index and code
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;

namespace AlteLin {
    internal partial class FsuipcPanel : IPanelView, IHardwareProvider {
        /// <summary>
        /// Static, so every panel returns this same node from CreateTreeNode.
        /// </summary>
        public static TreeNode RootNode = new TreeNode("FSUIPC support");
        public const string ModuleKey = "fsuipc";

        /// <summary>
        /// A static constructor runs once per type, so the bridge handlers are attached once no
        /// matter how many panels are created.
        /// </summary>
        static FsuipcPanel() {
            InvokeBridge.Started += OnBridgeStarted;
            InvokeBridge.Stopped += OnBridgeStopped;
        }


        public TreeNode CreateTreeNode() {
            return RootNode;
        }

        partial class NamedOffset
        {
            private static Dictionary<string, NamedOffset> _offsets = new();
            private int _offset;
            private int _length;
            private int _value;
            private bool _isrw;
            /// <summary>
            /// Registering by key replaces any earlier offset stored under the same key; _value is
            /// left at 0.
            /// </summary>
            public NamedOffset(string key, int offset, int length, bool isrw = true) {
                _offset = offset;
                _length = length;
                _isrw = isrw;
                _offsets[key] = this;
            }

            /// <summary>
            /// Empties the registry shared by all NamedOffset instances.
            /// </summary>
            public static void ClearRegistry()
            {
                _offsets.Clear();
            }
        }
        
        /// <summary>
        /// Signed entries pass 1 as the last argument and unsigned ones pass 0; the two float
        /// entries also pass 0 instead of 65535 as the fourth argument.
        /// </summary>
        private HardwareEntry[] _hardwareList = {
            new HardwareEntry("FSUIPC", ModuleKey, "8 bit U", 65535, 65535, true, false, true, 1, 0), 
            new HardwareEntry("FSUIPC", ModuleKey, "8 bit S", 65535, 65535, true, false, true, 1, 1), 
            new HardwareEntry("FSUIPC", ModuleKey, "16 bit S", 65535, 65535, true, false, true, 1, 1), 
            new HardwareEntry("FSUIPC", ModuleKey, "16 bit U", 65535, 65535, true, false, true, 1, 0), 
            new HardwareEntry("FSUIPC", ModuleKey, "32 bit S", 65535, 65535, true, false, true, 1, 1), 
            new HardwareEntry("FSUIPC", ModuleKey, "32 bit U", 65535, 65535, true, false, true, 1, 0), 
            new HardwareEntry("FSUIPC", ModuleKey, "Float 32", 0, 65535, true, false, true, 1, 0), 
            new HardwareEntry("FSUIPC", ModuleKey, "Float 64", 0, 65535, true, false, true, 1, 0) 
                 };

        Dictionary<int, object> _iOffsets = new Dictionary<int, object>();
        
        public IEnumerable<HardwareEntry> GetHardwareList() {
            return _hardwareList;
        }
        

        /// <summary>
        /// Always reports active.
        /// </summary>
        public bool IsActive() {
            return true;
        }

         
        /// <summary>
        /// Does nothing, as do SetPowered, SetBacklight, EnableBeaconLight, Refresh4 and Shutdown.
        /// </summary>
        public void SetGpwsHardware(Dictionary<BeldaLor.IndicatorColor, int[]> q) {
        }

        public void SetPowered(bool q) {
            
        }

        public void SetBacklight(bool q) {
        }

        public string SourceName {
            get { return "FSUIPC"; }

        }

        public void EnableBeaconLight(HardwareAddress q, bool r, bool s) {
        }

        public void Refresh4() {
        }

        public void Shutdown() {
        }
    }

    public partial class FsuipcAddress {
        public int Index;
        public int Code;
        public byte Kind;
        private int _rawValue;
        private DateTime _lastUpdate = DateTime.MinValue;
        /// <summary>
        /// Static, so shared by every FsuipcAddress.
        /// </summary>
        private static Dictionary<string, FsuipcAddress> _cache = new Dictionary<string, FsuipcAddress>();

        public bool IsBoolean {
            get { return Kind == 1; }
        }

        public bool IsInteger {
            get { return Kind == 2; }
        }

        public bool IsDecimal {
            get { return Kind == 3; }
        }

        public bool IsReal {
            get { return Kind == 4; }
        }

        /// <summary>
        /// Bits 0-15 give Code, bits 16-17 give Kind (0-3) and bits 18 upward give Index. For
        /// example, packed 1444800 = (5&lt;&lt;18)|(2&lt;&lt;16)|0x0BC0 yields Kind 2 (IsInteger),
        /// Index 5 and Code 0x0BC0. A negative packed value gives a negative Index because &gt;&gt;
        /// keeps the sign.
        /// </summary>
        private FsuipcAddress(int packed) {
            Kind = (byte)((packed >> 16) & 3);
            Index = packed >> 18;
            Code = packed & 0xffff;
        }

        /// <summary>
        /// Stores the fields as given with no range check, so Kind can hold values that the packed
        /// form cannot produce.
        /// </summary>
        private FsuipcAddress(byte kind, int index, int code) {
            Kind = kind;
            Index = index;
            Code = code;
        }
    }
}
