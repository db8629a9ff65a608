/*
 * Exposes the bridge's raw value reads and writes and its data-ref properties. Most accessors
 * forward straight to the member of Core with the same name. The rest fetch a delegate from
 * Module1.Invoke by a fixed integer key, cast it to a specific delegate type and call it with this
 * as the first argument, so their behaviour is set by whatever that table returns. Properties
 * tagged with DataRef publish values under string keys, most with QtgModule as provider. The
 * reposition and pilot-guidance properties are plain getters and setters over instance fields that
 * the rest of the partial class shares.
 */
using System.Runtime.CompilerServices;
using Aircraft_Systems;
using Simulator.Qtg;
using Simulator.Runtime;

namespace Aircraft_Systems
{
	internal partial class AircraftBridge : IAircraftDataRefs, IValueStore
	{
		/// <summary>
		/// NoInlining keeps this wrapper, like the other Core wrappers here, as its own call frame
		/// rather than letting the JIT fold it into callers; status is whatever Core reports
		/// alongside the int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadIntWithStatus(out bool status)
		{
			return Core.ReadIntWithStatus(out status);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ulong ReadUlongValue()
		{
			return Core.ReadUlongValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ReadUintValue()
		{
			return Core.ReadUintValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteFlag(bool value)
		{
			Core.WriteFlag(value);
		}

		/// <summary>
		/// The index is passed through unchecked, so any range rule belongs to Core.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float ReadFloatAt(int index)
		{
			return Core.ReadFloatAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double ReadDoubleAt(int index)
		{
			return Core.ReadDoubleAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReadBoolAt(int index)
		{
			return Core.ReadBoolAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsIndexSet(int index)
		{
			return Core.IsIndexSet(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double ReadDoubleState()
		{
			return Core.ReadDoubleState();
		}

		/// <summary>
		/// Unlike the Core wrappers, this write is dispatched through delegate key 536 with this,
		/// index and value. If the table returns a delegate of another type, the cast throws an
		/// InvalidCastException.
		/// </summary>
		public void SetValueAt(int index, float value)
		{
			try
			{
				((SetFloatAtDelegate)Module1.Invoke.Invoke(536)).Invoke(this, index, value);
			}
			catch
			{
				// A bare throw rethrows the caught exception with its original stack trace, so
				// callers see the delegate's own failure unchanged.
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short ReadShortValue()
		{
			return Core.ReadShortValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStateFlag(bool value)
		{
			Core.SetStateFlag(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecondaryFlag(bool value)
		{
			Core.SetSecondaryFlag(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadIntCounter()
		{
			return Core.ReadIntCounter();
		}

		/// <summary>
		/// The four doubles and this go to delegate key 537, and its double is returned as is;
		/// nothing here checks the inputs.
		/// </summary>
		public double EvaluateQuad(double a, double b, double c, double d)
		{
			try
			{
				return ((ComputeBlendDelegate)Module1.Invoke.Invoke(537)).Invoke(this, a, b, c, d);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float ReadFloatAlt(int index)
		{
			return Core.ReadFloatAlt(index);
		}

		/// <summary>
		/// This has the same parameters as SetValueAt but uses key 538 and a different delegate
		/// type, so the code here does not show the two to have the same effect.
		/// </summary>
		public void SetFloatValue(int index, float value)
		{
			try
			{
				((SetFloatValueDelegate)Module1.Invoke.Invoke(538)).Invoke(this, index, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// This Core slot reader backs the throttle lever getters below, which call it with indices
		/// 0 and 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetValue(int index)
		{
			return Core.GetValue(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetCount()
		{
			return Core.GetCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReadBoolState()
		{
			return Core.ReadBoolState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetInternalFlagA(bool value)
		{
			Core.SetInternalFlagA(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetInternalFlagB(bool value)
		{
			Core.SetInternalFlagB(value);
		}

		/// <summary>
		/// The int result comes from delegate key 539. Arrays are reference types, so the delegate
		/// receives the caller's own arrays rather than copies.
		/// </summary>
		private int EvaluateTableIndex(bool flag, bool[] flags, double[] values, bool option)
		{
			try
			{
				return ((ComputeStatusDelegate)Module1.Invoke.Invoke(539)).Invoke(this, flag, flags, values, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Keys 540 and 542 take the same bool[], double[] and bool arguments through different
		/// delegate types. Which transform each applies is decided by the delegate, not here.
		/// </summary>
		public double[] ComputeDoubleArray(bool[] flags, double[] values, bool option)
		{
			try
			{
				return ((ComputeSeriesDelegate)Module1.Invoke.Invoke(540)).Invoke(this, flags, values, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The caller's flags and option go to key 541, and the array it returns is passed back
		/// without inspection.
		/// </summary>
		public bool[] FilterBoolArray(bool[] flags, bool option)
		{
			try
			{
				return ((FilterFlagsDelegate)Module1.Invoke.Invoke(541)).Invoke(this, flags, option);
			}
			catch
			{
				throw;
			}
		}

		public double[] TransformDoubleArray(bool[] flags, double[] values, bool option)
		{
			try
			{
				return ((ComputeFilteredDelegate)Module1.Invoke.Invoke(542)).Invoke(this, flags, values, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The label helpers on keys 543 to 547 pass their arguments straight through, so a null
		/// array reaches the delegate unchecked.
		/// </summary>
		private string LookupLabel(bool[] flags, int index)
		{
			try
			{
				return ((GetFlagLabelDelegate)Module1.Invoke.Invoke(543)).Invoke(this, flags, index);
			}
			catch
			{
				throw;
			}
		}

		public string[] ListLabels(bool[] flags, bool[] mask)
		{
			try
			{
				return ((GetFlagNamesDelegate)Module1.Invoke.Invoke(544)).Invoke(this, flags, mask);
			}
			catch
			{
				throw;
			}
		}

		public string[] MergeLabels(bool[] flags, bool[] mask, string[] labels)
		{
			try
			{
				return ((MergeNamesDelegate)Module1.Invoke.Invoke(545)).Invoke(this, flags, mask, labels);
			}
			catch
			{
				throw;
			}
		}

		private string FormatStatusText(bool[] flags, double[] values, bool option)
		{
			try
			{
				return ((FormatValueDelegate)Module1.Invoke.Invoke(546)).Invoke(this, flags, values, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike ListLabels and MergeLabels, this is internal. It takes both a values and a limits
		/// array and returns whatever key 547 builds from them.
		/// </summary>
		internal string[] BuildLabelSet(bool[] flags, bool[] mask, double[] values, double[] limits)
		{
			try
			{
				return ((FormatSeriesDelegate)Module1.Invoke.Invoke(547)).Invoke(this, flags, mask, values, limits);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// This property has no getter, so a DataRef consumer can set this key but has nothing to
		/// read back. The value goes to key 548.
		/// </summary>
		[DataRef("control.quickstart.engine.1", "Quick start engine 1")]
		public bool QuickStartEngine1
		{
			set
			{
				try
				{
					((SetRelayDelegate)Module1.Invoke.Invoke(548)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		[DataRef("control.quickstart.engine.2", "Quick start engine 2")]
		public bool QuickStartEngine2
		{
			set
			{
				try
				{
					((SetContactDelegate)Module1.Invoke.Invoke(549)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		[DataRef("control.quickstart.apu", "Quick start APU")]
		public bool QuickStartApu
		{
			set
			{
				try
				{
					((SetOutputDelegate)Module1.Invoke.Invoke(550)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// ApplyThrottleStep passes an index to key 551. ApplyThrottle passes only this to key 552,
		/// and ReadThrottleAt returns an indexed double from key 553.
		/// </summary>
		public void ApplyThrottleStep(int index)
		{
			try
			{
				((SetIndexDelegate)Module1.Invoke.Invoke(551)).Invoke(this, index);
			}
			catch
			{
				throw;
			}
		}

		public void ApplyThrottle()
		{
			try
			{
				((RefreshDelegate)Module1.Invoke.Invoke(552)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal double ReadThrottleAt(int index)
		{
			try
			{
				return ((GetIndexedAmountDelegate)Module1.Invoke.Invoke(553)).Invoke(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The getter returns Core slot 0 through GetValue, widening the float to double. The
		/// setter does not write that slot directly; it hands the value to key 554, so a read after
		/// a write returns the set value only if that delegate updates slot 0.
		/// </summary>
		[DataRef("QTG.ThrottleLever.1", "", ProviderType = typeof(QtgModule))]
		public double ThrottleLeverOne
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetValue(0);
			}
			set
			{
				try
				{
					((SetValueDelegate)Module1.Invoke.Invoke(554)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// This works like lever one, but reads slot 1 and sets through key 555.
		/// </summary>
		[DataRef("QTG.ThrottleLever.2", "", ProviderType = typeof(QtgModule))]
		public double ThrottleLeverTwo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetValue(1);
			}
			set
			{
				try
				{
					((SetTargetDelegate)Module1.Invoke.Invoke(555)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The value is read from Core.IsReady on every get, so it follows Core's current state
		/// rather than a cached copy.
		/// </summary>
		[DataRef("simulator.ready", "Simulator is in ready state", ReadOnly = true, ProviderType = typeof(QtgModule))]
		public bool SimulatorReady
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Core.IsReady;
			}
		}

		/// <summary>
		/// Reads QtgModule.Instance, so the result depends on that shared module, not on this
		/// bridge.
		/// </summary>
		[DataRef("QTG.Enabled", "QTG Support status", ReadOnly = true, ProviderType = typeof(QtgModule))]
		public bool QtgEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return QtgModule.Instance.Enabled;
			}
		}

		/// <summary>
		/// The pitch, yaw and roll rate getters call GetPitchRate, GetYawRate and GetRollRate on
		/// every read; nothing is cached here.
		/// </summary>
		[DataRef("aircraft.pitchRate", "Aircraft pitch rate", ReadOnly = true, ProviderType = typeof(QtgModule))]
		public double AircraftPitchRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetPitchRate();
			}
		}

		[DataRef("aircraft.yawRate", "Aircraft yaw Rate", ReadOnly = true, ProviderType = typeof(QtgModule))]
		public double AircraftYawRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetYawRate();
			}
		}

		[DataRef("aircraft.rollRate", "Aircraft roll Rate", ReadOnly = true, ProviderType = typeof(QtgModule))]
		public double AircraftRollRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetRollRate();
			}
		}

		/// <summary>
		/// The getter returns the autoThrottleSwitch field directly, while the setter goes through
		/// key 556. The field changes only if that delegate or other code writes it.
		/// </summary>
		[DataRef("QTG.mcp.at", "Control A/T switch", ProviderType = typeof(QtgModule))]
		public bool AutoThrottleSwitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return autoThrottleSwitch;
			}
			set
			{
				try
				{
					((SetStateFlagDelegate)Module1.Invoke.Invoke(556)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The reposition values from here down to the pilot-guidance pitch are plain fields with
		/// no validation. Any string or number, including null or a negative value, is stored as
		/// given and read back unchanged.
		/// </summary>
		[DataRef("QTG.reposition.AirportICAO", "Airport ICAO code to be used as reference by the QTG reposition", ProviderType = typeof(QtgModule))]
		public string RepositionAirportIcao
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionAirportIcao;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				repositionAirportIcao = value;
			}
		}

		/// <summary>
		/// The value is stored in the description field, so any other code in the class that reads
		/// or writes description shares it.
		/// </summary>
		[DataRef("QTG.reposition.RunwayID", "Runway ID to be used as reference by the QTG reposition", ProviderType = typeof(QtgModule))]
		public string RepositionRunwayId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return description;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				description = value;
			}
		}

		[DataRef("QTG.reposition.Altitude", "Altitude to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionAltitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionAltitude;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				repositionAltitude = value;
			}
		}

		/// <summary>
		/// The value is held in pollInterval, so a write here changes that field for every other
		/// user of it in the class.
		/// </summary>
		[DataRef("QTG.reposition.Heading", "Heading(Magnetic) to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionHeading
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pollInterval;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pollInterval = value;
			}
		}

		[DataRef("QTG.reposition.Speed", "Speed to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionSpeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				repositionSpeed = value;
			}
		}

		[DataRef("QTG.reposition.VS", "Vertical speed to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionVerticalSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionVerticalSpeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				repositionVerticalSpeed = value;
			}
		}

		/// <summary>
		/// The value is held in the field port.
		/// </summary>
		[DataRef("QTG.reposition.Bank", "Bank to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionBank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return port;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				port = value;
			}
		}

		/// <summary>
		/// The value is held in the field index. Inside the methods above, the parameter also named
		/// index hides this field, so those methods do not touch it.
		/// </summary>
		[DataRef("QTG.reposition.Pitch", "Pitch to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public int RepositionPitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return index;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				index = value;
			}
		}

		/// <summary>
		/// The value is held in the field lastValue.
		/// </summary>
		[DataRef("QTG.reposition.Lat", "Latitude to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public double RepositionLatitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lastValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lastValue = value;
			}
		}

		[DataRef("QTG.reposition.Lon", "Longitude to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public double RepositionLongitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionLongitude;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				repositionLongitude = value;
			}
		}

		/// <summary>
		/// The value is held in the field hasChanged.
		/// </summary>
		[DataRef("QTG.reposition.OnGround", "On Ground status to be used by the QTG reposition", ProviderType = typeof(QtgModule))]
		public bool RepositionOnGround
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hasChanged;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				hasChanged = value;
			}
		}

		/// <summary>
		/// The value is held in isRunning and is shared with any other code in the class that reads
		/// or sets that field.
		/// </summary>
		[DataRef("QTG.PilotInputGuidance.Enable", "Enable or Disable pilot input guidance", ProviderType = typeof(QtgModule))]
		public bool PilotGuidanceEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isRunning;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isRunning = value;
			}
		}

		[DataRef("QTG.PilotInputGuidance.Pitch", "Pitch input required", ProviderType = typeof(QtgModule))]
		public double PilotGuidancePitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pilotGuidancePitch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pilotGuidancePitch = value;
			}
		}
	}
}
