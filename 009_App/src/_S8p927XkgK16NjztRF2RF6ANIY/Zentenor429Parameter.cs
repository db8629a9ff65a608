/*
 * Zentenor429Parameter describes one value, identified either by a name or by a DataLabelsEnum
 * label plus an index, and flagged as output or not. It also keeps limits, scale, offset, the
 * current and last values and several timestamps. Offset, RefreshInterval, Flags, IsValid, IsUnset
 * and SetValue act on fields directly. Transform, ApplyUpdate, the three ApplyData overloads,
 * CurrentValue and Reset pass this object to delegates from Module1.Invoke.Invoke.
 * PerformanceCounterFactory applies the same pattern to build a PerformanceCounter from a
 * category, counter and instance name.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using BeldaLor;
using BeldaLor.Zentenor429;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
	internal class Zentenor429Parameter
	{
		private string name;

		private DataLabelsEnum label;

		private int index;

		private bool isOutput;

		/// <summary>
		/// Only the label constructor sets this to true, and it marks which of name or label
		/// identifies the parameter.
		/// </summary>
		private bool usesLabelEnum;

		private DataFlags flags;

		private bool isValid;

		private double maximum;

		private double minimum;

		private double scale;

		private double value;

		private double lastValue;

		public bool IsForced;

		private double offset;

		private double refreshInterval;

		/// <summary>
		/// createdAt uses local time; DateTime.MinValue in lastUpdate and lastSent stands for "not
		/// yet".
		/// </summary>
		private DateTime createdAt = DateTime.Now;

		private DateTime lastUpdate = DateTime.MinValue;

		private DateTime lastSent = DateTime.MinValue;

		/// <summary>
		/// This is true only when lastValue is NaN; the constructors leave lastValue at 0, so a new
		/// parameter reports false.
		/// </summary>
		public bool IsUnset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return double.IsNaN(lastValue);
			}
		}

		public double Offset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return offset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				offset = value;
			}
		}

		public double RefreshInterval
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return refreshInterval;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				refreshInterval = value;
			}
		}

		public DataFlags Flags
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return flags;
			}
		}

		/// <summary>
		/// This constructor leaves the name null, the index 0 and the label at its default; all
		/// three constructors set RefreshInterval to 5.0.
		/// </summary>
		public Zentenor429Parameter(double value, bool isOutput)
		{
			name = null;
			this.value = value;
			this.isOutput = isOutput;
			RefreshInterval = 5.0;
		}

		public Zentenor429Parameter(string name, int index, double value, bool isOutput)
		{
			this.name = name;
			this.index = index;
			this.value = value;
			this.isOutput = isOutput;
			RefreshInterval = 5.0;
		}

		public Zentenor429Parameter(DataLabelsEnum label, int index, double value, bool isOutput)
		{
			name = null;
			this.label = label;
			this.index = index;
			this.value = value;
			this.isOutput = isOutput;
			usesLabelEnum = true;
			RefreshInterval = 5.0;
		}

		private double Transform(double input, double previous)
		{
			try
			{
				return ((Zentenor429Parameter.ValueTransform)(object)Module1.Invoke.Invoke(3182))(this, input, previous);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// SetValue writes value directly and changes no timestamp, unlike ApplyUpdate, whose
		/// delegate receives the whole object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(double newValue)
		{
			value = newValue;
		}

		public void ApplyUpdate(double newValue)
		{
			try
			{
				((Zentenor429Parameter.SetValueHandler)(object)Module1.Invoke.Invoke(3183))(this, newValue);
			}
			catch
			{
				throw;
			}
		}

		public void ApplyData(DataStruct data)
		{
			try
			{
				((Zentenor429Parameter.ApplyDataHandler)(object)Module1.Invoke.Invoke(3184))(this, data);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The three ApplyData overloads differ only in the input type, and each one uses its own
		/// delegate key, 3184 to 3186.
		/// </summary>
		public void ApplyData(double data)
		{
			try
			{
				((Zentenor429Parameter.SetDoubleHandler)(object)Module1.Invoke.Invoke(3185))(this, data);
			}
			catch
			{
				throw;
			}
		}

		public void ApplyData(RemoteData data)
		{
			try
			{
				((Zentenor429Parameter.ApplyRemoteDataHandler)(object)Module1.Invoke.Invoke(3186))(this, data);
			}
			catch
			{
				throw;
			}
		}

		public bool IsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isValid;
			}
		}

		public double CurrentValue
		{
			get
			{
				try
				{
					return ((Zentenor429Parameter.GetValueHandler)(object)Module1.Invoke.Invoke(3187))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public void Reset()
		{
			try
			{
				((Zentenor429Parameter.ResetHandler)(object)Module1.Invoke.Invoke(3188))(this);
			}
			catch
			{
				throw;
			}
		}

		private delegate double ValueTransform(Zentenor429Parameter parameter, double input, double previous);

		private delegate void SetValueHandler(Zentenor429Parameter parameter, double newValue);

		private delegate void ApplyDataHandler(Zentenor429Parameter parameter, DataStruct data);

		private delegate void SetDoubleHandler(Zentenor429Parameter parameter, double data);

		private delegate void ApplyRemoteDataHandler(Zentenor429Parameter parameter, RemoteData data);

		private delegate double GetValueHandler(Zentenor429Parameter parameter);

		private delegate void ResetHandler(Zentenor429Parameter parameter);
	}
	internal class PerformanceCounterFactory
	{
		/// <summary>
		/// The three names go to the delegate under key 3189 unchanged, and the delegate's
		/// PerformanceCounter is returned as is.
		/// </summary>
		public static PerformanceCounter CreateCounter(string categoryName, string counterName, string instanceName)
		{
			try
			{
				return ((PerformanceCounterFactory.CreateCounterHandler)(object)Module1.Invoke.Invoke(3189))(categoryName, counterName, instanceName);
			}
			catch
			{
				throw;
			}
		}

		private delegate PerformanceCounter CreateCounterHandler(string categoryName, string counterName, string instanceName);
	}
}
