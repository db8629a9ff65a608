/*
 * Two AircraftSystem subclasses bind cockpit controls and lamps to simulator state.
 * IsfdIndicator's constructor sets starting values and registers push buttons and a baro encoder.
 * Their callbacks run on a ControlCallbacks object that holds both the indicator and the adapter.
 * FlapSlatIndicator's constructor names itself from the slat or flap flag and a number, then
 * creates two or three Annunciators. Those lamps read their state from a LampStateContext that
 * captures the constructor's entities and transit lamp. Most getters, Refresh, UpdateAngle and
 * every callback body fetch a delegate from Module1.Invoke.Invoke by a numeric key, cast it to a
 * private delegate type and call it with the owning object.
 */
using System;
using System.Runtime.CompilerServices;
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace AircraftSystems
{
	/// <summary>
	/// Passes "ISIS" to the base constructor as the system name.
	/// </summary>
	internal class IsfdIndicator : AircraftSystem
	{
		private AircraftAdapter adapter;
		private AircraftSystem parentSystem;
		/// <summary>
		/// The three press timestamps start at DateTime.MinValue, the earliest representable
		/// DateTime, until something assigns them.
		/// </summary>
		private DateTime increasePressedAt;
		private bool latchState;
		private DateTime decreasePressedAt;
		/// <summary>
		/// plusButton, minusButton and resetButton are typed as IRecordSource but hold PushButton
		/// instances made in the constructor; only hpInchButton keeps the PushButton type.
		/// </summary>
		private IRecordSource plusButton;
		private IRecordSource minusButton;
		private IRecordSource resetButton;
		private PushButton hpInchButton;
		private DateTime resetPressedAt;
		private int intensity;
		public bool IsEnabled;
		/// <summary>
		/// The constructor only creates this Stopwatch, and a new Stopwatch does not run until
		/// Start is called.
		/// </summary>
		private System.Diagnostics.Stopwatch elapsedTimer;
		private DateTime lastBaroChangeAt;
		/// <summary>
		/// baroSetting starts at 1013.0, and baroStdSelected starts false by default.
		/// </summary>
		private double baroSetting;
		private bool baroStdSelected;
		private DateTime lastRefreshAt;
		private bool isUpPressed;
		private bool isDownPressed;
		private bool isResetPressed;

		/// <summary>
		/// A plain wrapper over intensity with no range check, so any int is stored; the
		/// constructor sets 255.
		/// </summary>
		public int Intensity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.intensity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.intensity = value;
			}
		}

		/// <summary>
		/// The implementation is the delegate returned by Module1.Invoke.Invoke(782), cast to
		/// LatchGetter and called with this, so the result is whatever that delegate computes. The
		/// getters below follow the same pattern with their own keys and delegate types.
		/// </summary>
		private bool IsActive
		{
			get
			{
				return ((IsfdIndicator.LatchGetter)global::Module1.Invoke.Invoke(782))(this);
			}
		}

		public bool IsLampTest
		{
			get
			{
				return ((IsfdIndicator.PowerGetter)global::Module1.Invoke.Invoke(783))(this);
			}
		}

		/// <summary>
		/// Returns a nullable int, so callers must handle null.
		/// </summary>
		public int? OptionalCount
		{
			get
			{
				return ((IsfdIndicator.OptionalValueGetter)global::Module1.Invoke.Invoke(784))(this);
			}
		}

		public bool IsOverrideActive
		{
			get
			{
				return ((IsfdIndicator.StatusGetter)global::Module1.Invoke.Invoke(785))(this);
			}
		}

		public bool IsUpPressed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isUpPressed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.isUpPressed = value;
			}
		}

		public bool IsDownPressed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isDownPressed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.isDownPressed = value;
			}
		}

		public bool IsResetPressed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isResetPressed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.isResetPressed = value;
			}
		}

		private bool IsDisplayEnabled
		{
			get
			{
				return ((IsfdIndicator.EnabledGetter)global::Module1.Invoke.Invoke(786))(this);
			}
		}

		/// <summary>
		/// The getter reads latchState directly, but the setter goes through LatchSetter, so
		/// assigning this property changes the field only if that delegate writes it.
		/// </summary>
		public bool LatchState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.latchState;
			}
			set
			{
				((IsfdIndicator.LatchSetter)global::Module1.Invoke.Invoke(787))(this, value);
			}
		}

		/// <summary>
		/// Private counterpart of PendingCode that returns a non-nullable int through
		/// CounterGetter.
		/// </summary>
		private int ComputeCounter()
		{
			return ((IsfdIndicator.CounterGetter)global::Module1.Invoke.Invoke(788))(this);
		}

		public int? PendingCode
		{
			get
			{
				return ((IsfdIndicator.OptionalCounterGetter)global::Module1.Invoke.Invoke(789))(this);
			}
		}

		/// <summary>
		/// The callbacks object is filled in before any control is built, because each control
		/// receives a delegate bound to it. this.adapter is then copied from callbacks.host, which
		/// is the same reference as the adapter argument.
		/// </summary>
		public IsfdIndicator(AircraftAdapter adapter, AircraftSystem parent) : base("ISIS")
		{
			this.increasePressedAt = DateTime.MinValue;
			this.decreasePressedAt = DateTime.MinValue;
			this.resetPressedAt = DateTime.MinValue;
			this.elapsedTimer = new System.Diagnostics.Stopwatch();
			this.lastBaroChangeAt = DateTime.MinValue;
			this.baroSetting = 1013.0;
			this.lastRefreshAt = DateTime.MinValue;
			IsfdIndicator.ControlCallbacks callbacks = new IsfdIndicator.ControlCallbacks();
			callbacks.host = adapter;
			callbacks.owner = this;
			this.Intensity = 255;
			this.adapter = callbacks.host;
			this.parentSystem = parent;
			// Each button receives a display name, an entity resolved from a GlobalEntityEnum,
			// ControlGroup.Mip, a value-source delegate and the two state labels "Off" and
			// "Pushed".
			this.plusButton = new PushButton("ISFD +", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_PLUS), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnIncrease), new string[]
			{
				"Off",
				"Pushed"
			});
			this.minusButton = new PushButton("ISFD -", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_MINUS), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnDecrease), new string[]
			{
				"Off",
				"Pushed"
			});
			this.hpInchButton = new PushButton("ISFD HP/IN", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_HP_INCH), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnHpInch), new string[]
			{
				"Off",
				"Pushed"
			});
			this.resetButton = new PushButton("ISFD RST", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_RST), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnReset), new string[]
			{
				"Off",
				"Pushed"
			});
			// The APP button, the baro encoder and the STD button are not kept in fields, so this
			// class cannot reach them after construction.
			new PushButton("ISFD APP", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_APP), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnApp), new string[]
			{
				"Off",
				"Pushed"
			});
			// The encoder's handler takes a single delta instead of the value and previousValue
			// pair the buttons use.
			new BaroEncoder("ISFD baro encoder", EntityLookup.Resolve(GlobalEntityEnum.E_MIP_ISFD_BARO), ControlGroup.Mip, new BaroEncoder.EncoderHandler(callbacks.OnBaroEncoder));
			new PushButton("ISFD baro STD", EntityLookup.Resolve(GlobalEntityEnum.S_MIP_ISFD_BARO_STD), ControlGroup.Mip, new PushButton.SwitchValueSource(callbacks.OnBaroStd), new string[]
			{
				"Off",
				"Pushed"
			});
		}

		public override void Refresh()
		{
			((IsfdIndicator.RefreshHandler)global::Module1.Invoke.Invoke(790))(this);
		}

		/// <summary>
		/// Returns a double computed by the ElapsedGetter delegate.
		/// </summary>
		internal double ComputeElapsedSeconds()
		{
			return ((IsfdIndicator.ElapsedGetter)global::Module1.Invoke.Invoke(791))(this);
		}

		/// <summary>
		/// Holds the indicator and the adapter so that the method delegates handed to the controls
		/// carry both. Every handler forwards this together with its arguments to a looked-up
		/// delegate.
		/// </summary>
		private sealed class ControlCallbacks
		{
			public IsfdIndicator owner;

			public AircraftAdapter host;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ControlCallbacks()
			{
			}

			internal void OnIncrease(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.IncreaseHandler)global::Module1.Invoke.Invoke(792))(this, value, previousValue);
			}

			internal void OnDecrease(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.DecreaseHandler)global::Module1.Invoke.Invoke(793))(this, value, previousValue);
			}

			internal void OnHpInch(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.HpInchHandler)global::Module1.Invoke.Invoke(794))(this, value, previousValue);
			}

			internal void OnReset(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.ResetHandler)global::Module1.Invoke.Invoke(795))(this, value, previousValue);
			}

			internal void OnApp(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.AppHandler)global::Module1.Invoke.Invoke(796))(this, value, previousValue);
			}

			internal void OnBaroEncoder(int delta)
			{
				((IsfdIndicator.ControlCallbacks.BaroHandler)global::Module1.Invoke.Invoke(797))(this, delta);
			}

			internal void OnBaroStd(int value, int previousValue)
			{
				((IsfdIndicator.ControlCallbacks.BaroStdHandler)global::Module1.Invoke.Invoke(798))(this, value, previousValue);
			}

			/// <summary>
			/// Each delegate type takes the ControlCallbacks as its first parameter, standing in
			/// for the instance the handler runs on.
			/// </summary>
			private delegate void IncreaseHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);

			private delegate void DecreaseHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);

			private delegate void HpInchHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);

			private delegate void ResetHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);

			private delegate void AppHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);

			private delegate void BaroHandler(IsfdIndicator.ControlCallbacks callbacks, int delta);

			private delegate void BaroStdHandler(IsfdIndicator.ControlCallbacks callbacks, int value, int previousValue);
		}

		/// <summary>
		/// Each of these delegate types takes the indicator first, matching the property, Refresh
		/// or elapsed-time call that invokes it.
		/// </summary>
		private delegate bool LatchGetter(IsfdIndicator indicator);

		private delegate bool PowerGetter(IsfdIndicator indicator);

		private delegate int? OptionalValueGetter(IsfdIndicator indicator);

		private delegate bool StatusGetter(IsfdIndicator indicator);

		private delegate bool EnabledGetter(IsfdIndicator indicator);

		private delegate void LatchSetter(IsfdIndicator indicator, bool value);

		private delegate int CounterGetter(IsfdIndicator indicator);

		private delegate int? OptionalCounterGetter(IsfdIndicator indicator);

		private delegate void RefreshHandler(IsfdIndicator indicator);

		private delegate double ElapsedGetter(IsfdIndicator indicator);
	}

	internal class FlapSlatIndicator : AircraftSystem
	{
		/// <summary>
		/// lastAngle starts as null.
		/// </summary>
		private double? lastAngle;
		private int position;
		private bool isSlat;
		private bool isMoving;
		/// <summary>
		/// Because this flag is static, all instances share it.
		/// </summary>
		private static bool sharedFlag;
		/// <summary>
		/// No name is passed to a base constructor; SystemName is set in the body instead. For
		/// example, isSlat true with number 3 gives "LEDevices Slats 3", plus lamps "Slats transit
		/// 3" (red) and "Slats extended 3" (green). A green "Slats fullExtended 3" is added only
		/// when includeFullExtended is true.
		/// </summary>
		internal FlapSlatIndicator(int number, int position, IRecordSource transitLamp, bool isSlat, bool includeFullExtended, GlobalEntityEnum transitEntity, GlobalEntityEnum extendedEntity, GlobalEntityEnum fullExtendedEntity, AircraftSystem parent)
		{
			// The context is filled before the annunciators are created, because each lamp's state
			// source is a method bound to it.
			FlapSlatIndicator.LampStateContext context = new FlapSlatIndicator.LampStateContext();
			context.transitEntity = transitEntity;
			context.transitLamp = transitLamp;
			context.extendedEntity = extendedEntity;
			context.includeFullExtended = includeFullExtended;
			context.fullExtendedEntity = fullExtendedEntity;
			context.owner = this;
			this.position = position;
			this.isSlat = isSlat;
			string discriminator = this.isSlat ? "Slats" : "Flaps";
			this.SystemName = "LEDevices " + discriminator + " " + number;
			new Annunciator(discriminator + " transit " + number, EntityLookup.Resolve(context.transitEntity), ControlGroup.Overhead, parent, new Annunciator.IndicatorStateSource(context.GetTransitState), IndicatorColor.RED);
			new Annunciator(discriminator + " extended " + number, EntityLookup.Resolve(context.extendedEntity), ControlGroup.Overhead, parent, new Annunciator.IndicatorStateSource(context.GetExtendedState), IndicatorColor.GREEN);
			if (context.includeFullExtended)
			{
				new Annunciator(discriminator + " fullExtended " + number, EntityLookup.Resolve(context.fullExtendedEntity), ControlGroup.Overhead, parent, new Annunciator.IndicatorStateSource(context.GetFullExtendedState), IndicatorColor.GREEN);
			}
		}

		/// <summary>
		/// Forwards the angle to the AngleSetter delegate fetched with key 799.
		/// </summary>
		public override void UpdateAngle(double angle)
		{
			((FlapSlatIndicator.AngleSetter)global::Module1.Invoke.Invoke(799))(this, angle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static FlapSlatIndicator()
		{
		}

		/// <summary>
		/// Keeps the constructor arguments the lamp getters need. transitLamp is stored only here
		/// and not on the indicator itself.
		/// </summary>
		private sealed class LampStateContext
		{
			public GlobalEntityEnum transitEntity;

			public IRecordSource transitLamp;

			public FlapSlatIndicator owner;

			public GlobalEntityEnum extendedEntity;

			public bool includeFullExtended;

			public GlobalEntityEnum fullExtendedEntity;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LampStateContext()
			{
			}

			/// <summary>
			/// Each getter returns the IndicatorState computed by its looked-up delegate for the
			/// lamp it was bound to in the constructor.
			/// </summary>
			internal IndicatorState GetTransitState()
			{
				return ((FlapSlatIndicator.LampStateContext.TransitStateGetter)global::Module1.Invoke.Invoke(800))(this);
			}

			internal IndicatorState GetExtendedState()
			{
				return ((FlapSlatIndicator.LampStateContext.ExtendedStateGetter)global::Module1.Invoke.Invoke(801))(this);
			}

			internal IndicatorState GetFullExtendedState()
			{
				return ((FlapSlatIndicator.LampStateContext.FullExtendedStateGetter)global::Module1.Invoke.Invoke(802))(this);
			}

			private delegate IndicatorState TransitStateGetter(FlapSlatIndicator.LampStateContext context);

			private delegate IndicatorState ExtendedStateGetter(FlapSlatIndicator.LampStateContext context);

			private delegate IndicatorState FullExtendedStateGetter(FlapSlatIndicator.LampStateContext context);
		}

		private delegate void AngleSetter(FlapSlatIndicator indicator, double angle);
	}

}
