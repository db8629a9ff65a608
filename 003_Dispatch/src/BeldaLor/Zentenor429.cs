/*
 * Models pieces of equipment, each holding numbered label sets that map data labels to deferred
 * value providers, and formats two string maps into a text report. A static list holds the units.
 * A label set's FindValue looks up the stored provider for a label and invokes it to produce a
 * DataStruct, which pairs a double with a flag and compares values within a tolerance. Units and
 * label sets index their dictionaries directly, so an index or label must exist before it is read.
 */
using BeldaLor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;


namespace BeldaLor
{
	internal class Zentenor429
	{
		/// <summary>
		/// Process-wide list shared through a static field; List&lt;T&gt; has no locking of its
		/// own.
		/// </summary>
		public static List<EquipmentUnit> EquipmentRegistry = new List<EquipmentUnit>();


		public class EquipmentUnit
		{
			private readonly int _id;
			public int Id
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _id;
				}
			}

			private readonly EquipmentListEnum _equipmentType;
			public EquipmentListEnum EquipmentType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _equipmentType;
				}
			}

			private readonly Dictionary<int, LabelSet> _labelSets = new Dictionary<int, LabelSet>();

			public EquipmentUnit(EquipmentListEnum equipmentType, int id)
			{
				_equipmentType = equipmentType;
				_id = id;
			}

			/// <summary>
			/// Creates label sets under keys 0 to labelSetCount-1, so a count of 3 gives keys 0, 1
			/// and 2; a count of zero or less creates none, as the two-argument constructor does.
			/// </summary>
			public EquipmentUnit(EquipmentListEnum equipmentType, int id, int labelSetCount)
			{
				_equipmentType = equipmentType;
				_id = id;
				for (int i = 0; i < labelSetCount; i++)
				{
					_labelSets[i] = new LabelSet();
				}
			}

			/// <summary>
			/// Throws KeyNotFoundException for an index that was never created or was removed by
			/// ResetLabelSet; HasLabelSet can check first.
			/// </summary>
			public LabelSet GetLabelSet(int index)
			{
				return _labelSets[index];
			}

			/// <summary>
			/// Drops the set entirely rather than emptying it, so GetLabelSet on that index throws
			/// afterwards; removing an absent index does nothing.
			/// </summary>
			public void ResetLabelSet(int index)
			{
				_labelSets.Remove(index);
			}

			public IEnumerable<LabelSet> LabelSets
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Returns the dictionary's live value view, so later removals show through it.
					return _labelSets.Values;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasLabelSet(int index)
			{
				return _labelSets.ContainsKey(index);
			}


			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.AppendLine("Id:" + Id);
				stringBuilder.AppendLine("EquipmentType:" + EquipmentType);
				stringBuilder.AppendLine("LabelSets:" + LabelSets);
				return stringBuilder.ToString();
			}
		}

		public class LabelSet
		{
			public delegate DataStruct DataStructProvider();
			/// <summary>
			/// Replaces any provider already stored for the same label.
			/// </summary>
			public void SetLabel(DataLabelsEnum label, DataStructProvider provider)
			{
				_providers[label] = provider;
			}

			public DataStructProvider GetLabel(DataLabelsEnum label)
			{
				return _providers[label];
			}

			/// <summary>
			/// The result always holds a value, because the provider returns a plain DataStruct; an
			/// unset label throws from GetLabel, and the provider runs anew on each call.
			/// </summary>
			public DataStruct? FindValue(DataLabelsEnum label)
			{
				return GetLabel(label).Invoke();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IEnumerable<DataLabelsEnum> GetLabelKeys()
			{
				return _providers.Keys;
			}

			private readonly Dictionary<DataLabelsEnum, DataStructProvider> _providers = new Dictionary<DataLabelsEnum, DataStructProvider>();
		}

		[DataContract]
		public struct DataStruct
		{
			public delegate bool? OptionalFlagProvider();
			public delegate bool? OptionalStateProvider();
			[DataMember]
			private double _value;
			[DataMember]
			private DataFlags _flag;

			public bool IsFunctionalTest
			{
				get
				{
					return _flag == DataFlags.FT;
				}
			}

			public bool IsActive
			{
				get
				{
					return _flag == DataFlags.FW;
				}
			}

			private OptionalFlagProvider _flagProvider;

			private OptionalStateProvider _stateProvider;

			public DataStruct(double value, DataFlags flag = DataFlags.FW, OptionalFlagProvider flagProvider = null, OptionalStateProvider stateProvider = null)
			{
				_value = value;
				_flag = flag;
				// Null arguments become providers that return null. A default(DataStruct) skips
				// this constructor, leaving both providers null and the flag at FW, value 0.
				_flagProvider = flagProvider ?? (() => default(bool?));
				_stateProvider = stateProvider ?? (() => default(bool?));
			}

		

			public double Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _value;
				}
			}

			public DataFlags Flag
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _flag;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static bool operator ==(DataStruct left, DataStruct right)
			{

				return left.IsEqualTo(right);
			}

			public static bool operator !=(DataStruct left, DataStruct right)
			{
				return !(left == right);
			}


			public override bool Equals(object obj)
			{
				if (!(obj is DataStruct))
					return false;
				DataStruct dataStruct = (DataStruct)obj;
				return IsEqualTo(dataStruct);
			}

			public bool IsEqualTo(DataStruct other)
			{
				// Values within 1E-05 count as equal when the flags also match: 1.0 and 1.000005
				// are equal, 1.0 and 1.00002 are not.
				if (Math.Abs(_value - other._value) < 1E-05)
					return _flag == other._flag;
				return false;
			}

			public override int GetHashCode()
			{
				// The hash uses only the exact stored value.
				return _value.GetHashCode();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasNcdFlag()
			{
				return Flag == DataFlags.NCD;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasNoFlag()
			{
				return Flag == DataFlags.NO;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasFwFlag()
			{
				return Flag == DataFlags.FW;
			}

			/// <summary>
			/// True exactly when the flag is FW or FT; for NO and NCD the inner comparison yields
			/// false.
			/// </summary>
			public bool IsValueSet()
			{
				if (Flag != DataFlags.FW && Flag != DataFlags.FT)
					return Flag == DataFlags.FT;
				return true;
			}

			public override string ToString()
			{
				return $"Value: {_value} Flag: {_flag}";
			}
		}
		/// <summary>
		/// FW has value 0, so a zero-initialized DataStruct carries FW.
		/// </summary>
		public enum DataFlags
		{
			FW,
			NO,
			FT,
			NCD
		}

		public enum DataLabelsEnum
		{
			ADR_ALTITUDE,
			ADR_IAS,
			IR_BANK,
			IR_HEADING,
			IR_VS,
			/// <summary>
			/// The first five members take 0 to 4; setting this one to 164 makes the rest continue
			/// from it, so SMYD_PLI is 165 and FMC_VTK is 178.
			/// </summary>
			RadioAltitude = 164,
			SMYD_PLI,
			SMYD_SPEEDTAPE_VMNVR,
			SMYD_SPEEDTAPE_VSS,
			NAV_MARKER,
			NAV_DME,
			NAV_ADF_BEARING,
			NAV_VOR_CDI,
			NAV_ILS_LOC,
			NAV_ILS_GS,
			NAV_VOR_BEARING,
			NAV_VOR_BEARING_TO,
			GENERIC_NAVDATA1,
			GENERIC_NAVDATA2,
			FMC_VTK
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
			GlobalPositioningSystem = 0xB,
			AirborneIlsReceiver = 0x10,
			/// <summary>
			/// Takes the next value after 0x10, which is 0x11 (17).
			/// </summary>
			AirbornVorReceiver,
			AirborneAdfReceiver = 0x12,
			AirborneVhfCom = 0x16,
			AtcTransponder = 0x18,
			Tcas = 0x35
		}

		/// <summary>
		/// Writes a header, one line per equipmentInfo pair, a blank line, a second header, then
		/// one line per zentenorWrites pair, each in the dictionaries' enumeration order; empty
		/// maps yield only the headers and the blank line.
		/// </summary>
		public static string MergeStringMaps(Dictionary<string, string> equipmentInfo, Dictionary<string, string> zentenorWrites)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Equipment Info");
			foreach (KeyValuePair<string, string> item in equipmentInfo)
			{
				stringBuilder.AppendLine($"Key: {item.Key}; Value: {item.Value}");
			}

			stringBuilder.AppendLine(string.Empty);
			stringBuilder.AppendLine("Zentenor Writes");
			foreach (KeyValuePair<string, string> item2 in zentenorWrites)
			{
				stringBuilder.AppendLine($"Key: {item2.Key}; Value: {item2.Value}");
			}
			return stringBuilder.ToString();
		}
	}
}
