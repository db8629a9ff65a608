/*
 * Describes one hardware board type by its counts of inputs, outputs, analog channels and encoders
 * and its display flags, and keeps a static registry of such entries keyed by serialID. An entry
 * shows up in GetAll and getXml only after register is called, and a later entry with the same
 * serialID replaces the earlier one. Port choices and gate selection are not worked out here:
 * getPortOptions and Lookup pass the entry to Hal.instance and use what it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace CyvoTor
{
    [DataContract]
    public class HardwareEntry
    {
        /// <summary>
        /// Shared by every instance and filled only by register; nothing here removes an entry.
        /// </summary>
        private static Dictionary<string, HardwareEntry> all = new Dictionary<string, HardwareEntry>();

        [DataMember]
        public string type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public int inputs { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public int outputs { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public string serialID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public bool gauge { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public bool lcd { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public bool numerical { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public int analog { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public int encoders { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public string family { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [DataMember]
        public Dictionary<IOElementType, PortOption[]> portOptions;

        /// <summary>
        /// Chains to the full constructor with analog and encoders both 0.
        /// </summary>
        public HardwareEntry(string type, string family, string serialID, int inputs, int outputs, bool gauge, bool lcd, bool numerical)
            : this(type, family, serialID, inputs, outputs, gauge, lcd, numerical, 0, 0)
        {
        }

        public HardwareEntry(string type, string family, string serialID, int inputs, int outputs, bool gauge, bool lcd, bool numerical, int analog, int encoders)
        {
            // Every property setter is private, so these values stay as given here for the life of
            // the entry.
            this.type = type;
            this.family = family;
            this.serialID = serialID;
            this.inputs = inputs;
            this.outputs = outputs;
            this.gauge = gauge;
            this.lcd = lcd;
            this.numerical = numerical;
            this.analog = analog;
            this.encoders = encoders;
        }

        /// <summary>
        /// The result comes wholly from Hal.instance, which receives this entry unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GateSelectorEnum Lookup()
        => Hal.instance.needGateSelector(this);

        /// <summary>
        /// The ports this entry offers for any of the given element types, from the configurator of
        /// its family; selected gets the index of the option on the address's port.
        /// </summary>
        public PortOption[] getPortOptions(HardwareAddress current, bool isInput, IOElementType[] types, ref int selected)
        {
            // Options are concatenated in the order of types, each type's options in the order
            // Hal.instance returns them; an empty types array gives an empty result.
            PortOption[] options = types.SelectMany(t => Hal.instance.getPortOptions(this, isInput, t)).ToArray();
            for (int i = 0; i < options.Length; i++)
            {
                // The first option whose port equals the address's port wins; if none does,
                // selected keeps the caller's value, so callers should preset it. Example: types A
                // and B yielding two and one options, with the port matching B's option, set
                // selected to 2.
                if (options[i].port == current.port)
                {
                    selected = i;
                    break;
                }
            }
            return options;
        }

        /// <summary>
        /// Values is a live view of the registry, so entries registered later show up, and
        /// registering a new serialID while a caller enumerates it makes the enumeration throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<HardwareEntry> GetAll()
        => all.Values;

        /// <summary>Makes the entry one of GetAll's (the settings file lists them); one entry a serialID.</summary>
        public void register()
        {
            all[serialID] = this;
        }

        /// <summary>
        /// The entries for the settings file, in the element and attributes ActivatorType.QuoteImage
        /// reads them from.
        /// </summary>
        public static XElement getXml()
        {
            // The element is named after family, so family must be a valid XML name or XElement
            // throws; the boolean flags are written as true or false.
            return new XElement("Hardware", all.Values.Select(e => new XElement(e.family,
                new XAttribute("label", e.type), new XAttribute("harmony", e.serialID),
                new XAttribute("vendorId", e.inputs), new XAttribute("productId", e.outputs),
                new XAttribute("invertActivity", e.gauge), new XAttribute("ignorePort", e.lcd),
                new XAttribute("ignoreSerialNumber", e.numerical), new XAttribute("serialNumber", e.analog),
                new XAttribute("usbAddress", e.encoders))));
        }
    }
}
