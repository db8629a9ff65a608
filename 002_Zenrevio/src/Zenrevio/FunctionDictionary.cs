/*
 * Gathers the pneumatic and air-conditioning parts (bleed switches and valves, packs, starters,
 * isolation valve, pressurization and cabin zones) and answers state queries about them for other
 * code. Most members read one field of one part, or copy a value from each of two starters or
 * valves into a small array, so callers get position 0 for the first side and 1 for the second.
 */
using CyvoTor;
using System.Linq;

namespace ZenreVio
{
    class FunctionDictionary : Subsystem
    {

        public readonly Element bleedLeft;
        public readonly Element bleedRight;
        private SelectionDesigner isolationValve;
        private Switch[] bleedairSwitch;
        private Valve[] bleedValve;
        private PathInfo[] pack;
        public readonly Element[] engineBleed;

        public readonly ToolboxSite groundPneumatic;

        /// <summary>
        /// pack1Mode reads pack[0] and pack2Mode reads pack[1].
        /// </summary>
        public int pack1Mode
        {
            get { return pack[0].mode; }
        }
        public int pack2Mode
        {
            get { return pack[1].mode; }
        }
        /// <summary>
        /// A bleed switch counts as on only at state 1; index 2 is the APU switch.
        /// </summary>
        public bool bleedLeftOn { get { return bleedairSwitch[0].getState() == 1; } }
        public bool bleedrightOn { get { return bleedairSwitch[1].getState() == 1; } }
        public bool bleedAPUOn { get { return bleedairSwitch[2].getState() == 1; } }

        public Page[] starters;
        private AspectSite[] startValves;
        private Element trimAirSource;
        private Element trimAir;

        internal MenuItemInfo pressurization;

        private ISwitch airTempSelector;

        private DeviceCollection contCab;
        private DeviceCollection fwdCab;
        private DeviceCollection aftCab;

        /// <summary>
        /// Maps the selector position to a temperature: 0 to 2 give the duct temperatures of
        /// contCab, fwdCab and aftCab, 3 and 4 the cabin temperatures of fwdCab and aftCab, 5 reads
        /// pack[1] and 6 reads pack[0]. Any other position reads 24.
        /// </summary>
        public double airTempIndicator
        {
            get
            {
                switch (airTempSelector.getState())
                {
                    case 0: return contCab.ductTemp;
                    case 1: return fwdCab.ductTemp;
                    case 2: return aftCab.ductTemp;
                    case 3: return fwdCab.cabTemp;
                    case 4: return aftCab.cabTemp;
                    case 5: return pack[1].outputTemp;
                    case 6: return pack[0].outputTemp;
                    default: return 24;
                }
            }
        }
        public bool isolationValveOpen
        {
            get { return isolationValve.isOpen; }
        }

        private DeviceCollection[] tempZones;

        private Switch ignitionSwitch;

        public bool[] DetachMethod()
        {
            bool[] result = new bool[2];
            result[0] = startValves[0].GenerateDockingPane();
            result[1] = startValves[1].GenerateDockingPane();
            return result;
        }
        public bool[] CloneAssistant()
        {
            bool[] result = new bool[2];
            result[0] = starters[0].crossBleedIndication;
            result[1] = starters[1].crossBleedIndication;
            return result;
        }

        /// <summary>
        /// index selects the bleed valve and must stay within the bleedValve array.
        /// </summary>
        public bool SavePackage(int index)
        {
            return bleedValve[index].isOpen;
        }

        /// <summary>
        /// True when at least one pack is operating; an empty pack array gives false.
        /// </summary>
        public bool Print()
        {
            return pack.Any(p => p.operating);
        }

        /// <summary>
        /// True when pack[0] is requested. Otherwise pack[1]'s request counts only while the
        /// isolation valve is open, so pack[0] off with the valve closed gives false.
        /// </summary>
        public bool ShowTreeNode()
        {
            if (!pack[0].requestedOn)
            {
                if (isolationValveOpen)
                {
                    return pack[1].requestedOn;
                }
                return false;

            }
            return true;
        }

        [DebugItem]
        public double outflowValvePercentage
        {
            get
            {
                return pressurization.outflowValvePercentage;
            }
        }

        public double EnablePath(int index, int total, double max)
        {
            return pressurization.NavigateDatabase(index, total, max);
        }
        /// <summary>
        /// Slots 0 and 1 hold InsertReference for starters 0 and 1, and slots 2 and 3 hold EditMenu
        /// for the same two starters.
        /// </summary>
        public double[] EnableBuilder()
        {
            double[] result = new double[4];
            result[0] = starters[0].InsertReference();
            result[1] = starters[1].InsertReference();
            result[2] = starters[0].EditMenu();
            result[3] = starters[1].EditMenu();
            return result;
        }
        /// <summary>
        /// A side counts when its starter is either starting or in igniter start.
        /// </summary>
        public bool[] SplitAddin()
        {
            bool[] result = new bool[2];
            result[0] = starters[0].starting || starters[0].igniterStart;
            result[1] = starters[1].starting || starters[1].igniterStart;
            return result;
        }
        internal bool GenerateNetwork(int index)
        {
            return starters[index].ResolveVector();
        }
        /// <summary>
        /// Bright only with bleedValve[2] open and either bleed switch 0 on, or bleed switch 1 on
        /// while the isolation valve is open; every other case gives OFF.
        /// </summary>
        private IndicatorState engineBleedPressurized()
        {
            if (bleedValve[2].isOpen)
            {
                if (bleedairSwitch[0].getState() == 1 || (bleedairSwitch[1].getState() == 1 && isolationValve.isOpen))
                {
                    return IndicatorState.BRIGHT;
                }
            }
            return IndicatorState.OFF;
        }
        private double airTemp()
        {
            return airTempIndicator;
        }
    }
}
