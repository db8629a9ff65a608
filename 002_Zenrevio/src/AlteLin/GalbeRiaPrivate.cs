/*
 * Exposes timer drivers, configuration entries and simulated device elements as BindableMember
 * subclasses, each with a dotted Name and a DisplayName for binding. Readability, writability and
 * value type are fixed per member, either by override or by constructor arguments. InvokeRelay
 * pairs a name with condition and completion predicates, keeps its own stopwatch, and shares a
 * static registry that ClearRegistry empties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace AlteLin
{
	/// <summary>
	/// A read-only member reporting a double. A driver of "x" yields the Name
	/// "system.timers.drivers.x", the DisplayName "x" and the Group "ms".
	/// </summary>
	public class TimerDriver : BindableMember
	{
		public TimerDriver(string driver)
		{
			this.driverName = driver;
			this.DisplayName = driver;
			this.Name = "system.timers.drivers." + driver;
			this.Group = "ms";
		}

		public override bool CanRead
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override bool CanWrite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return typeof(double);
			}
		}

		/// <summary>
		/// Writes are discarded, matching CanWrite returning false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetValue(object value, IEnabledState state)
		{
		}

		private readonly string driverName;

		public delegate int IntGetter();

		public delegate void IntSetter(int value);
	}

	public class ConfigMember : BindableMember
	{
		public ConfigMember(DeviceDescriptor2 descriptor, ConfigMember.ConfigIntGetter reader, ConfigMember.ConfigIntSetter writer)
		{
			this.descriptor = descriptor;
			this.Reader = reader;
			this.Writer = writer;
			this.DisplayName = descriptor.Title;
			// Builds the Name "system.config.<Kind>.<Key>", so a Kind of "a" with a Key of "b"
			// gives "system.config.a.b".
			this.Name = string.Concat(new string[]
			{
				"system.config.",
				descriptor.Kind,
				".",
				descriptor.Key
			});
			// Simple descriptors return here, leaving Group unset by this constructor.
			if (this.IsSimple)
			{
				return;
			}
			this.Group = string.Empty;
			// The first flag places a comma only between variants, so "lo" and "hi" give "lo,hi".
			// No variants leave Group as an empty string.
			bool first = true;
			foreach (string text in descriptor.Variants)
			{
				if (!first)
				{
					this.Group += ",";
				}
				else
				{
					first = false;
				}
				this.Group += text;
			}
		}

		private bool IsSimple
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.descriptor.IsSimple;
			}
		}

		public override bool CanRead
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override bool CanWrite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		private DeviceDescriptor2 descriptor;

		/// <summary>
		/// Reader and Writer keep the delegates supplied by the constructor and are not invoked
		/// within this class.
		/// </summary>
		internal ConfigMember.ConfigIntGetter Reader;

		internal ConfigMember.ConfigIntSetter Writer;

		public delegate int ConfigIntGetter();

		public delegate void ConfigIntSetter(int value);
	}

	public class SimDataItem : BindableMember
	{
		/// <summary>
		/// Private, so instances come only from code inside this class, and the access flags and
		/// value type cannot change afterwards.
		/// </summary>
		private SimDataItem(DeviceElement element, string name, bool canRead, bool canWrite, Type valueType)
		{
			this.element = element;
			this.Name = name;
			this.canRead = canRead;
			this.canWrite = canWrite;
			this.valueType = valueType;
			this.DisplayName = element.GetName();
			// A multi-state switch gets its indexed state names appended. States "Off" and "On"
			// turn "Name" into "Name [0:Off, 1:On]", and zero states give "Name []".
			MultiStateSwitch multiStateSwitch = element as MultiStateSwitch;
			if (multiStateSwitch != null)
			{
				this.DisplayName += " [";
				int num = 0;
				foreach (string arg in multiStateSwitch.GetStateNames())
				{
					if (num > 0)
					{
						this.DisplayName += ", ";
					}
					this.DisplayName += string.Format("{0}:{1}", num, arg);
					num++;
				}
				this.DisplayName += "]";
			}
		}

		public override bool CanRead
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.canRead;
			}
		}

		public override bool CanWrite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.canWrite;
			}
		}

		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.valueType;
			}
		}

		private DeviceElement element;

		private readonly bool canRead;

		private readonly bool canWrite;

		private readonly Type valueType;
	}

	internal class InvokeRelay
	{
		private InvokeRelay(string name, InvokeRelay.ConditionPredicate condition, InvokeRelay.ConditionPredicate completion)
		{
			this.name = name;
			this.condition = condition;
			this.completion = completion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearRegistry()
		{
			InvokeRelay.registry.Clear();
		}

		/// <summary>
		/// One list is shared by every InvokeRelay, and ClearRegistry empties it for all of them.
		/// </summary>
		private static readonly List<InvokeRelay> registry = new List<InvokeRelay>();

		private readonly string name;

		private readonly InvokeRelay.ConditionPredicate condition;

		private readonly InvokeRelay.ConditionPredicate completion;

		/// <summary>
		/// Each relay starts timing when it is constructed, independently of the others.
		/// </summary>
		private readonly Stopwatch stopwatch = Stopwatch.StartNew();

		private static readonly TimeSpan interval = TimeSpan.FromSeconds(1.0);

		internal delegate bool ConditionPredicate();
	}
}
