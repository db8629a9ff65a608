/*
 * Defines an abstract base for named device elements, and each element registers itself at
 * construction in static state that all subclasses share. Every instance joins a process-wide
 * list, and one built with an entity id is also indexed by that id, so GetAll and FindById see
 * everything created so far. A static startup mode, set through SetMode, drives the lightTest and
 * IsSetup flags. The static light-test and setup methods pass work to the hardware managers.
 * Subclasses supply a snapshot, a control and a type, and may override lifecycle hooks that do
 * nothing here.
 */
using CyvoTor;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Interop;

namespace AlteLin
{
    public abstract class DeviceElement
    {
        /// <summary>
        /// Null until SetHardwareAddresses runs, and subclasses may override that setter to act on
        /// the addresses.
        /// </summary>
        protected HardwareAddress[] HardwareAddresses;

        public ElementCategory Parent;

        public string Name;

        public static BeldaLor.IPanels panels;

        public bool IsBypassed;

        public bool IsReadOnly;

        public GlobalEntityId EntityId;

        /// <summary>
        /// Stays null until the first AddComponent, which is what HasChildren tests.
        /// </summary>
        private List<IEnabledState> pollingSummary;

        /// <summary>
        /// Filled by the constructor with indexer assignment, so a later element with the same id
        /// replaces the earlier one; nothing shown removes entries.
        /// </summary>
        static private Dictionary<GlobalEntityId, DeviceElement> byEntityId = new Dictionary<GlobalEntityId, DeviceElement>();

        /// <summary>
        /// Every constructed element is appended here, and nothing shown removes it.
        /// </summary>
        static protected List<DeviceElement> everything = new List<DeviceElement>();

        static protected StartupMode mode = StartupMode.NORMAL;

        static private bool listSorted = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName()
        {
            return Name;
        }

        public abstract OutputCategory CreateSnapshot();

        public abstract Control GetControl();

        public abstract IOElementType GetElementType();

        public static DeviceElement FindById(GlobalEntityId x)
        {
            try
            {
                // Throws KeyNotFoundException for an id never registered.
                return byEntityId[x];
            }
            catch
            {
                throw;
            }
        }

        public static string GetTypeName(IOElementType x)
        {
            try
            {
                // Underscores become spaces, so a member named A_B is returned as "A B".
                // Enum.GetName gives null for an undefined value, which makes Replace throw
                // NullReferenceException.
                return Enum.GetName(typeof(IOElementType), x).Replace("_", " ");
            }
            catch
            {
                throw;
            }
        }

        internal void AddComponent(IEnabledState x)
        {
            try
            {
                if (pollingSummary == null)
                {
                    pollingSummary = new List<IEnabledState>();
                }

                pollingSummary.Add(x);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Mode starts as NORMAL, so both this flag and IsSetup are false until SetMode changes it.
        /// </summary>
        public static bool lightTest { [MethodImpl(MethodImplOptions.NoInlining)] get { return mode == StartupMode.LIGHTTEST; } }
        
        public static bool IsSetup { [MethodImpl(MethodImplOptions.NoInlining)] get { return mode == StartupMode.SETUP; } }
        
        /// <summary>
        /// Forwards a null id, so the element is kept out of the id lookup; the three-argument form
        /// forwards checkDuplicates as true.
        /// </summary>
        public DeviceElement(string name, ElementCategory hardwareUse) : this(name, hardwareUse, null)
        {
        }

        public DeviceElement(string name, ElementCategory hardwareUse, GlobalEntityId entityId) : this(name, hardwareUse, entityId, true)
        {
        }

        public DeviceElement(string name, ElementCategory hardwareUse, GlobalEntityId entityId, bool checkDuplicates)
        {
            try
            {
                // Compares names with ordinal equality against every element ever built; passing
                // false lets two elements share a name.
                if (checkDuplicates && everything.Any(x => x.Name == name))
                {
                    throw new Exception("Duplicate element name");
                }

                // The element joins the list before Name and the other fields are assigned.
                lock (everything)
                {
                    DeviceElement.everything.Add(this);
                }

                listSorted = false;

                if (entityId != null)
                {
                    // A second element with the same id takes over this slot.
                    byEntityId[entityId] = this;
                }

                this.Name = name;


                this.Parent = hardwareUse;
                this.EntityId = entityId;
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]    
        public virtual void SetHardwareAddresses(HardwareAddress[] addresses)
        {
            this.HardwareAddresses = addresses;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]    
        public HardwareAddress[] GetHardwareAddresses()
        {
            return HardwareAddresses;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]    
        public virtual void OnInitialize()
        {
         
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public virtual void OnStart()
        {
        }

        static public List<DeviceElement> GetAll()
        {
            // Returns a copy, so callers can enumerate it while new elements register.
            return everything.ToList();
        }

        public static void SetMode(StartupMode x)
        {
            try
            {
                mode = x;
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDiagnostics(bool full)
        {
            HardwareManager.Current.SetPowered(full);
        }

        public static void BeginLightTest()
        {
            try
            {
                // Calibrates only connected managers, but EndLightTest updates calibration on
                // every manager.
                foreach (HardwareManager x in HardwareManager.allHardware().Where(x => x.connected))
                {
                    x.calibrateLights();
                }
            }
            catch
            {
                throw;
            }
        }

        public static void EndLightTest()
        {
            try
            {
                foreach (HardwareManager x in HardwareManager.allHardware())
                {
                    x.updateCalibration(true);
                }
            }
            catch
            {
                throw;
            }
        }

        public static void BeginSetup()
        {
            try
            {
                foreach (HardwareManager x in HardwareManager.allHardware())
                {
                    x.extinguishAll();
                }
            }
            catch
            {
                throw;
            }
        }

        public static void EndSetup()
        {
            try
            {
                // Setup ends by running hardware discovery again rather than undoing BeginSetup
                // per manager.
                HardwareManager.discover();
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsActive()
        {
            // By default any element that is not bypassed is active; overrides may add conditions.
            return !IsBypassed;
        }

        /// <summary>
        /// Adds one step (NumericalField overrides it); no source holds
        /// its body.
        /// </summary>
        public virtual void AddStep()
        {
            throw new NotSupportedException("DeviceElement: hidden body");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IEnumerable<string> GetLabels()
        {
            yield break;
        }

        /// <summary>
        /// Becomes true once any component has been added and stays true, because nothing shown
        /// clears the list.
        /// </summary>
        public bool HasChildren { [MethodImpl(MethodImplOptions.NoInlining)] get { return pollingSummary != null; } }

        public virtual void Refresh()
        {
        }

        /// <summary>Runs once a cycle; an element that batches its changes (a gauge) redraws here.</summary>
        public virtual void Update()
        {
        }

        /// <summary>Sends the state that Refresh set.</summary>
        public virtual void Apply()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void afterLoadingXml()
        {
        }

        public static XElement LoadXml(Dictionary<string, string> entitiesNeedingKeys, Type x, out bool serialised)
        {
            serialised = false;
            return null;
        }
    }
}
