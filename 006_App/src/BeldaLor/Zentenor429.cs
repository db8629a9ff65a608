/*
 * Keeps a process-wide registry of equipment, each with numbered data buses that map labels to
 * reader delegates, and each reader produces a flagged numeric value on demand. Producers put
 * readers in place through RegisterEquipment or WriteLabel. Consumers fetch a reader with
 * GetLabelReader, and ExportRecording walks the whole registry to render every current value as
 * plain text. Equipment is identified by its kind and number together, and both FindEquipment
 * overloads resolve that key to the first matching registry entry. Only the delegates are stored,
 * so each read or export calls the reader again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace BeldaLor
{
    public class Zentenor429
    {
        /// <summary>
        /// Shared by every static method here; entries are added but never removed, and lookups
        /// scan it in insertion order.
        /// </summary>
        public static List<Equipment> Registry = new List<Equipment>();

        /// <summary>
        /// No duplicate check is made, so a second entry with the same kind and number is appended
        /// but never returned, because FindEquipment stops at the first match.
        /// </summary>
        public static void RegisterEquipment(
          Zentenor429.EquipmentListEnum kind,
          int number,
          int busCount)
        {
            // Buses are numbered from zero: busCount 3 creates buses 0, 1 and 2, while zero or a
            // negative count creates none.
            Registry.Add(new Equipment(kind, number, busCount));
        }

        /// <summary>
        /// Fails with an exception at each of three steps: the equipment is not registered, it has
        /// no bus with that number, or (inside GetLabel) the label has no reader on that bus.
        /// </summary>
        public static DataBus.LabelReader GetLabelReader(
          Zentenor429.EquipmentListEnum kind,
          int number,
          int bus,
          Zentenor429.DataLabelsEnum label)
        {
            if (FindEquipment(kind, number) == null)
                throw new Exception(string.Format("Equipment not registered [{0} {1}]", kind, number));
            Equipment equipment = FindEquipment(kind, number);
            // Checked before GetBus, because GetBus returns null for a missing bus and the call on
            // the next line would then fail without a useful message.
            if (!equipment.HasBus(bus))
                throw new Exception(string.Format("Equipment [{0}] does not have requested bus [{1}]", equipment.ToString2(), bus));
            return equipment.GetBus(bus).GetLabel(label);
        }

        /// <summary>
        /// Unlike GetLabelReader, this creates whatever is missing: the equipment is registered and
        /// the bus added as needed, so writers need not call RegisterEquipment first.
        /// </summary>
        public static void WriteLabel(
          Equipment target,
          int bus,
          Zentenor429.DataLabelsEnum label,
          DataBus.LabelReader reader)
        {
            // The instance passed in becomes the registry entry only when no entry with the same
            // kind and number exists; otherwise the existing entry receives the label and the
            // passed instance is discarded.
            if (FindEquipment(target) == null)
                Registry.Add(target);
            Equipment equipment = FindEquipment(target);
            equipment.EnsureBus(bus);
            // SetLabel throws if this bus already has a reader for the label, so each label can be
            // written once per bus.
            equipment.GetBus(bus).SetLabel(label, reader);
        }

        public static void WriteLabel(
          Zentenor429.EquipmentListEnum kind,
          int number,
          int bus,
          Zentenor429.DataLabelsEnum label,
          DataBus.LabelReader reader)
        {
            // The temporary Equipment has no buses, and it is stored only when nothing with this
            // kind and number is registered yet.
            WriteLabel(new Equipment(kind, number), bus, label, reader);
        }

        /// <summary>
        /// Matches by kind and number rather than by reference, so a freshly built Equipment finds
        /// the registered one with the same key.
        /// </summary>
        public static Equipment FindEquipment(
          Equipment target)
        {
            EquipmentKeyFilter filter = new EquipmentKeyFilter();
            filter.Target = target;
            return Registry.FirstOrDefault<Equipment>(new Func<Equipment, bool>(filter.MatchesTarget));
        }
        public static Equipment FindEquipment(
          Zentenor429.EquipmentListEnum kind,
          int number)
        {
            EquipmentNumberKindFilter filter = new EquipmentNumberKindFilter();
            filter.Number = number;
            filter.Kind = kind;
            return Registry.FirstOrDefault<Equipment>(new Func<Equipment, bool>(filter.MatchesNumberAndKind));
        }

        /// <summary>
        /// Returns one block per equipment: a banner with kind and number, then a "DataBus n"
        /// heading per bus followed by one line per label. The query argument is not read.
        /// </summary>
        public static string ExportRecording(
          Dictionary<string, string> query,
          Dictionary<string, string> headers)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Set before the empty check, so even an empty response carries a plain-text content
            // type.
            headers["Content-type"] = "text/plain";
            if (Registry.Count <= 0)
                return stringBuilder.ToString();
            foreach (Equipment equipment in Registry)
            {
                stringBuilder.AppendLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++");
                stringBuilder.AppendLine(string.Format("Equipment: {0} {1}", equipment.Kind.ToString(), equipment.Number));
                stringBuilder.AppendLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++");
                // A running count of buses as they are enumerated, used only for the heading.
                int num = 0;
                foreach (DataBus dataBus in equipment.Buses)
                {
                    stringBuilder.AppendLine(string.Format("DataBus {0}", num++));
                    // Each label line is name, numeric label and current value, such as
                    // "IR_PITCH(3): FW:2.5"; the value reads "Not Available" when the value's
                    // availability probe returns false.
                    foreach (Zentenor429.DataLabelsEnum datalable in dataBus.Labels())
                        stringBuilder.AppendLine(string.Format("{0}({1}): {2}", (object)datalable.ToString(), (object)(int)datalable, (object)dataBus.GetLabelValue(datalable)));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Buses live in a dictionary keyed by bus number, so numbers may be sparse when added one
        /// by one through EnsureBus.
        /// </summary>
        public class Equipment
        {
            private readonly Dictionary<int, DataBus> buses = new Dictionary<int, DataBus>();
            private readonly int number;
            private readonly Zentenor429.EquipmentListEnum kind;

            public int Number
            {
                get
                {
                    return number;
                }
            }

            public Zentenor429.EquipmentListEnum Kind
            {
                get
                {
                    return kind;
                }
            }

            /// <summary>
            /// Starts with no buses; used as a lookup key or by WriteLabel, which adds buses later.
            /// </summary>
            public Equipment(
              Zentenor429.EquipmentListEnum kind,
              int number)
            {
                this.kind = kind;
                this.number = number;
            }

            public Equipment(
              Zentenor429.EquipmentListEnum kind,
              int number,
              int busCount)
            {
                this.kind = kind;
                this.number = number;
                for (int key = 0; key < busCount; ++key)
                    buses[key] = new DataBus();
            }

            /// <summary>
            /// Returns null for an unknown bus number instead of throwing; callers check HasBus or
            /// call EnsureBus first.
            /// </summary>
            public DataBus GetBus(
              int bus)
            {
                return !buses.ContainsKey(bus) ? null : buses[bus];
            }

            /// <summary>
            /// Leaves an existing bus and its labels untouched, so repeated writes to the same bus
            /// share one DataBus.
            /// </summary>
            public void EnsureBus(int bus)
            {
                if (buses.ContainsKey(bus))
                    return;
                buses[bus] = new DataBus();
            }

            public IEnumerable<DataBus> Buses
            {
                get
                {
                    return buses.Values;
                }
            }

            public bool HasBus(int bus)
            {
                return buses.ContainsKey(bus);
            }

            /// <summary>
            /// Gives "Kind Number" for error messages.
            /// </summary>
            public string ToString2()
            {
                return string.Format("{0} {1}", (object)Kind.ToString(), (object)Number);
            }
        }

        /// <summary>
        /// Holds at most one reader per label; readers cannot be replaced or removed once set.
        /// </summary>
        public class DataBus
        {
            private readonly Dictionary<Zentenor429.DataLabelsEnum, LabelReader> labels = new Dictionary<Zentenor429.DataLabelsEnum, LabelReader>();

            public void SetLabel(
              Zentenor429.DataLabelsEnum label,
              LabelReader reader)
            {
                if (labels.ContainsKey(label))
                    throw new Exception(string.Format("DataStruct Label already registered: {0}: {1}", label.ToString(), (int)label));
                labels[label] = reader;
            }

            public LabelReader GetLabel(
              Zentenor429.DataLabelsEnum label)
            {
                if (labels.ContainsKey(label))
                    return labels[label];
                throw new Exception(string.Format("DataStruct Label not registered: {0}: {1}", label.ToString(), (int)label));
            }

            /// <summary>
            /// Rejects integers that name no label with an exception, but a valid label with no
            /// reader yields null rather than an error.
            /// </summary>
            public Zentenor429.DataStruct? GetLabelValue(int label)
            {
                if (!Enum.IsDefined(typeof(Zentenor429.DataLabelsEnum), (object)label))
                    throw new Exception(string.Format("Invalid label [{0}]", label));
                return labels.ContainsKey((Zentenor429.DataLabelsEnum)label) ? new Zentenor429.DataStruct?(labels[(Zentenor429.DataLabelsEnum)label].Invoke()) : new Zentenor429.DataStruct?();
            }

            /// <summary>
            /// Calls the reader on every call, so two calls can return different values; a missing
            /// label gives null.
            /// </summary>
            public DataStruct? GetLabelValue(
              Zentenor429.DataLabelsEnum label)
            {
                return labels.ContainsKey(label) ? new DataStruct?(labels[label].Invoke()) : new Zentenor429.DataStruct?();
            }

            public IEnumerable<Zentenor429.DataLabelsEnum> Labels()
            {
                return labels.Keys;
            }

            /// <summary>
            /// Supplies the current value of one label when called; no value is cached.
            /// </summary>
            public delegate DataStruct LabelReader();
        }

        public enum DataFlags
        {
            FW,
            NO,
            FT,
            NCD,
        }

        /// <summary>
        /// Only the value and the flag are data members, so the probes are lost in data-contract
        /// serialization; a deserialized or default instance has null probes and reports both
        /// values and flags as available.
        /// </summary>
        [DataContract]
        public struct DataStruct
        {
            public delegate bool? AvailabilityProbe();

            public delegate bool? FlagProbe();

            [DataMember]
            private double _value;
            [DataMember]
            private Zentenor429.DataFlags _flag;
            private AvailabilityProbe availabilityProbe;
            private FlagProbe flagProbe;

            /// <summary>
            /// Missing probe, or a probe returning null, counts as available; only an explicit
            /// false makes it unavailable.
            /// </summary>
            public bool IsValueAvailable
            {
                get
                {
                    bool? nullable = availabilityProbe?.Invoke();
                    if (!nullable.HasValue)
                        return true;
                    return nullable.GetValueOrDefault();
                }
            }

            public bool IsFlagAvailable
            {
                get
                {
                    bool? nullable = flagProbe?.Invoke();
                    if (!nullable.HasValue)
                        return true;
                    return nullable.GetValueOrDefault();
                }
            }

            public DataStruct(
              double value,
              Zentenor429.DataFlags flag = Zentenor429.DataFlags.FW,
              AvailabilityProbe availability = null,
              FlagProbe flagAvailability = null)
            {
                _value = value;
                _flag = flag;
                // Omitted probes share one cached delegate that returns null, created on first
                // use, so every DataStruct built without probes reports both as available.
                availabilityProbe = availability ?? (DataStructDefaults.cachedAvailabilityProbe ?? (DataStructDefaults.cachedAvailabilityProbe = new AvailabilityProbe(DataStructDefaults.Instance.ReturnUnsetAvailability)));
                flagProbe = flagAvailability ?? (DataStructDefaults.cachedFlagProbe ?? (DataStructDefaults.cachedFlagProbe = new FlagProbe(DataStructDefaults.Instance.ReturnUnsetFlag)));
            }

            public double Value
            {
                get
                {
                    return _value;
                }
            }

            public Zentenor429.DataFlags Flag
            {
                get
                {
                    return _flag;
                }
            }

            public static bool operator ==(
              Zentenor429.DataStruct a,
              Zentenor429.DataStruct b)
            {
                return a.IsEqualTo(b);
            }

            public static bool operator !=(
              Zentenor429.DataStruct a,
              Zentenor429.DataStruct b)
            {
                return !a.IsEqualTo(b);
            }

            /// <summary>
            /// Equality ignores the probes, so two values with the same flag and number are equal
            /// even if one reports itself unavailable.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                if (obj is Zentenor429.DataStruct)
                {
                    Zentenor429.DataStruct dataStruct = (Zentenor429.DataStruct)obj;
                    return IsEqualTo(dataStruct);
                }
                return false;
            }

            public bool IsEqualTo(
              Zentenor429.DataStruct other)
            {
                return Flag.Equals(other.Flag) && Value.Equals(other.Value);
            }

            /// <summary>
            /// Built from the same two fields that IsEqualTo compares, which keeps equal values
            /// hashing alike.
            /// </summary>
            public override int GetHashCode()
            {
                return Flag.GetHashCode() ^ Value.GetHashCode();
            }

            public bool IsFlagNcd()
            {
                return Flag == Zentenor429.DataFlags.NCD;
            }

            public bool IsFlagNo()
            {
                return Flag == Zentenor429.DataFlags.NO;
            }

            public bool IsFlagFw()
            {
                return Flag == Zentenor429.DataFlags.FW;
            }

            public bool IsFlagNoOrFt()
            {
                return Flag == Zentenor429.DataFlags.NO || Flag == Zentenor429.DataFlags.FT;
            }

            public override string ToString()
            {
                // The value is shown only when available, so a hidden value prints "Not Available"
                // whatever its flag.
                return !IsValueAvailable ? "Not Available" : string.Format("{0}:{1}", (object)_flag.ToString(), (object)_value);
            }

            /// <summary>
            /// Bits are numbered from 1, because the subtraction binds before the shift: bit 3
            /// gives mask 1 &lt;&lt; 2 = 4, so a value of 1 becomes 5. Any fraction is dropped by
            /// the int cast, and nothing changes unless the flag is NO or FT.
            /// </summary>
            public void SetBit(int bit)
            {
                if (!IsFlagNoOrFt())
                    return;
                _value = (double)((int)_value | 1 << bit - 1);
            }

            /// <summary>
            /// Uses the same 1-based numbering as SetBit and returns false for any flag other than
            /// NO or FT, whatever the value holds.
            /// </summary>
            public bool HasBit(int bit)
            {
                return IsFlagNoOrFt() && ((int)_value & 1 << bit - 1) != 0;
            }

            /// <summary>
            /// Holds the shared default probes; both return null, which the availability properties
            /// read as available.
            /// </summary>
            [Serializable]
            private sealed class DataStructDefaults
            {
                public static AvailabilityProbe cachedAvailabilityProbe;
                public static FlagProbe cachedFlagProbe;
                public static readonly DataStructDefaults Instance = new DataStructDefaults();

                internal bool? ReturnUnsetAvailability()
                {
                    return null;
                }

                internal bool? ReturnUnsetFlag()
                {
                    return null;
                }
            }
        }

        public enum EquipmentListEnum
        {
            FlightControlComputer = 1,
            FlightManagementComputer = 2,
            InertialReferenceSystem = 4,
            AirDataSystem = 6,
            RadioAltimeter = 7,
            AirborneWeatherRadar = 8,
            AirborneDme = 9,
            GlobalPositioningSystem = 11, // 0x0000000B
            AirborneIlsReceiver = 16, // 0x00000010
            AirbornVorReceiver = 17, // 0x00000011
            AirborneAdfReceiver = 18, // 0x00000012
            AirborneVhfCom = 22, // 0x00000016
            AtcTransponder = 24, // 0x00000018
            Tcas = 53, // 0x00000035
        }

        public enum DataLabelsEnum
        {
            ADR_ALTITUDE = 0,
            ADR_IAS = 1,
            IR_BANK = 2,
            IR_PITCH = 3,
            IR_HEADING = 4,
            IR_VS = 5,
            RadioAltitude = 164, // 0x000000A4
            SMYD_PLI = 165, // 0x000000A5
            SMYD_SPEEDTAPE_VMNVR = 166, // 0x000000A6
            SMYD_SPEEDTAPE_VSS = 167, // 0x000000A7
            NAV_MARKER = 168, // 0x000000A8
            NAV_DME = 169, // 0x000000A9
            NAV_ADF_BEARING = 170, // 0x000000AA
            NAV_VOR_CDI = 171, // 0x000000AB
            NAV_ILS_LOC = 172, // 0x000000AC
            NAV_ILS_GS = 173, // 0x000000AD
            NAV_VOR_BEARING = 174, // 0x000000AE
            NAV_VOR_BEARING_TO = 175, // 0x000000AF
            GENERIC_NAVDATA1 = 176, // 0x000000B0
            GENERIC_NAVDATA2 = 177, // 0x000000B1
            FMC_VTK = 178, // 0x000000B2
            FQIS_FuelQuantity = 179, // 0x000000B3
            // Read by the displays (007); the server sends no such label.
            maximumSpeed = 1001,
            PRIM1_664_Label = 1003,
            // The server's own labels: the numbered ones carry the number in their name, the
            // others (its units' whole data sets) numbers apart from every label above.
            DMEATC_FREQ_214 = 214,
            VOR_FREQ_216 = 216,
            ILS_FREQ_228 = 228,
            MLS_CHANNEL_229 = 229,
            PASS_OXYGEN_EICAS_AVAIL_234 = 234,
            PASS_OXYGEN_MASK_DEPLOY_236 = 236,
            STATUS = 2000,
            IRS = 2001,
            IRS1 = 2002,
            IRS2 = 2003,
            DADC = 2004,
            DADC1 = 2005,
            EFIS = 2006,
            FAC1 = 2007,
            FAC2 = 2008,
            DEVICE_L = 2009,
            DEVICE_R = 2010,
        }

        /// <summary>
        /// Supplies the predicate for FindEquipment(Equipment): Target must be set before
        /// MatchesTarget is used.
        /// </summary>
        private sealed class EquipmentKeyFilter
        {
            public Zentenor429.Equipment Target;

            public EquipmentKeyFilter()
            {
            }

            internal bool MatchesTarget(
              Zentenor429.Equipment candidate)
            {
                return candidate.Number == Target.Number && candidate.Kind == Target.Kind;
            }
        }

        /// <summary>
        /// Supplies the predicate for FindEquipment(kind, number); it compares the same key as
        /// EquipmentKeyFilter but from separate fields.
        /// </summary>
        private sealed class EquipmentNumberKindFilter
        {
            public int Number;
            public Zentenor429.EquipmentListEnum Kind;

            public EquipmentNumberKindFilter()
            {
            }

            internal bool MatchesNumberAndKind(
              Zentenor429.Equipment candidate)
            {
                return candidate.Number == Number && candidate.Kind == Kind;
            }
        }
    }
}
