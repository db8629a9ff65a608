/*
 * Base type for a flight control object that holds six control inputs (roll, pitch, rudder,
 * throttle, flap, spoiler), trim and mode state, and three diagram nodes given at construction.
 * Reading an input, trim or mode property returns its backing field directly. Setting one of them,
 * reading the roll and pitch outputs, attaching or detaching a source, starting, engaging and
 * handling commands instead fetch a delegate from Module1.Invoke.Invoke by a fixed number, cast it
 * to a matching private delegate type and call it with this instance. Subclasses supply
 * configuration, per-axis input application, the active flag and per-axis snapshot dictionaries,
 * and may override the empty level, phase, enable and reset hooks.
 */
namespace App.Sequences
{
	internal abstract class FlightControlBase
	{
		/// <summary>
		/// Static, so one flag is shared by every instance and subclass rather than set per object.
		/// </summary>
		public static bool IsLogging;

		/// <summary>
		/// Holds a value-change source; shown code never assigns it, so it stays null until the
		/// attach or detach logic reached through the delegate runs.
		/// </summary>
		private FlightSystems.ValueChangeArgs currentSource;

		private FlightSystems.ValueChangeArgs previousSource;

		public double TimeStep;

		public bool AutoTrimState;

		protected DiagramNode firstVector;

		protected DiagramNode secondVector;

		protected DiagramNode thirdVector;

		private double rollInput;

		private double rudderInput;

		private double flapInput;

		private double pitchInput;

		private double throttleInput;

		private double spoilerInput;

		/// <summary>
		/// Nullable, so each cached value can hold no value at all; both start as null.
		/// </summary>
		private double? cachedFirstValue;

		private double? cachedSecondValue;

		private bool trimLocked;

		public float ThrottleScale;

		private int mode;

		/// <summary>
		/// Every delegate type in this list takes the owning instance as its first parameter, so
		/// the method resolved by number acts on this object explicitly instead of through an
		/// implicit this.
		/// </summary>
		private delegate void AutoTrimSetter(FlightControlBase p0, bool p1);

		private delegate void TrimLockSetter(FlightControlBase p0, bool p1);

		private delegate void ModeSetter(FlightControlBase p0, int p1);

		private delegate void StateChangedAdder(FlightControlBase p0, ChangedHandler p1);

		private delegate void StateChangedRemover(FlightControlBase p0, ChangedHandler p1);

		private delegate void RollInputSetter(FlightControlBase p0, double p1);

		private delegate void PitchInputSetter(FlightControlBase p0, double p1);

		private delegate void RudderInputSetter(FlightControlBase p0, double p1);

		private delegate void ThrottleInputSetter(FlightControlBase p0, double p1);

		private delegate void FlapInputSetter(FlightControlBase p0, double p1);

		private delegate void SpoilerInputSetter(FlightControlBase p0, double p1);

		private delegate double RollOutputGetter(FlightControlBase p0);

		private delegate double PitchOutputGetter(FlightControlBase p0);

		private delegate void SourceAttacher(FlightControlBase p0, FlightSystems.ValueChangeArgs p1);

		private delegate void SourceDetacher(FlightControlBase p0, FlightSystems.ValueChangeArgs p1);

		private delegate void Starter(FlightControlBase p0);

		private delegate bool EngageHandler(FlightControlBase p0, bool p1);

		private delegate bool DisengageHandler(FlightControlBase p0, bool p1);

		private delegate float FloatConverter(FlightControlBase p0, double p1);

		private delegate void CommandHandler(FlightControlBase p0, DevicePhase p1);

		private delegate void CommandApplier(FlightControlBase p0, DevicePhase p1, bool p2);

		/// <summary>
		/// The getter reads AutoTrimState, but the setter never writes that field itself; whether
		/// the new value lands there depends on the delegate it calls.
		/// </summary>
		public bool AutoTrimEnabled
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return AutoTrimState;
			}
			set
			{
				// If the object returned for this number is not an AutoTrimSetter, the cast throws
				// InvalidCastException before any state is touched.
				try
				{
					((AutoTrimSetter)Module1.Invoke.Invoke(863)).Invoke(this, value);
				}
				catch
				{
					// A bare throw rethrows the same exception with its stack trace kept, so
					// callers see exactly what the delegate raised.
					throw;
				}
			}
		}

		internal bool IsTrimLocked
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return trimLocked;
			}
			set
			{
				try
				{
					((TrimLockSetter)Module1.Invoke.Invoke(864)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		internal int Mode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return mode;
			}
			set
			{
				try
				{
					((ModeSetter)Module1.Invoke.Invoke(865)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Backing multicast delegate for StateChanged; it starts null, so any invoke of it needs a
		/// null check until a handler is added.
		/// </summary>
		private ChangedHandler stateChangedHandlers;

		private int activeIndex;

		public double ElapsedTime;

		private int currentPhase;

		private double lastSample1;

		private double lastSample2;

		private double lastSample3;

		private double lastSample4;

		/// <summary>
		/// Adding and removing handlers both go through delegates rather than touching
		/// stateChangedHandlers directly.
		/// </summary>
		public event ChangedHandler StateChanged
		{
			add
			{
				try
				{
					((StateChangedAdder)Module1.Invoke.Invoke(866)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((StateChangedRemover)Module1.Invoke.Invoke(867)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public double RollInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return rollInput;
			}
			set
			{
				try
				{
					((RollInputSetter)Module1.Invoke.Invoke(868)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public double PitchInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pitchInput;
			}
			set
			{
				try
				{
					((PitchInputSetter)Module1.Invoke.Invoke(869)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public virtual double RudderInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return rudderInput;
			}
			set
			{
				try
				{
					((RudderInputSetter)Module1.Invoke.Invoke(870)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public double ThrottleInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return throttleInput;
			}
			set
			{
				try
				{
					((ThrottleInputSetter)Module1.Invoke.Invoke(871)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public virtual double FlapInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return flapInput;
			}
			set
			{
				try
				{
					((FlapInputSetter)Module1.Invoke.Invoke(872)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public double SpoilerInput
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return spoilerInput;
			}
			set
			{
				try
				{
					((SpoilerInputSetter)Module1.Invoke.Invoke(873)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Has no backing field; each read calls the delegate again, so the value can differ
		/// between reads.
		/// </summary>
		public double RollOutput
		{
			get
			{
				try
				{
					return ((RollOutputGetter)Module1.Invoke.Invoke(874)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public double PitchOutput
		{
			get
			{
				try
				{
					return ((PitchOutputGetter)Module1.Invoke.Invoke(875)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads Zoom straight from the second node, so a null node passed to the constructor
		/// surfaces here as a NullReferenceException.
		/// </summary>
		public virtual double SecondaryMagnitude
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return secondVector.Zoom;
			}
		}

		public virtual double PrimaryMagnitude
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return firstVector.Zoom;
			}
		}

		/// <summary>
		/// Both settings start at 5.0.
		/// </summary>
		private SmoothingFilter smoothing = new SmoothingFilter
		{
			_OP8GPM37kwN9t7pidcAq2vw8SKi = 5.0,
			_4GVZVIK0aW8p3cwAc6KHcvqbue4 = 5.0
		};

		/// <summary>
		/// Starting at DateTime.MinValue means any real timestamp compares as later than either
		/// field.
		/// </summary>
		private System.DateTime lastUpdate = System.DateTime.MinValue;

		private System.DateTime lastChange = System.DateTime.MinValue;

		public abstract void Configure(PortConfig p0);

		/// <summary>
		/// Stores the three nodes without checks; the magnitude properties later dereference the
		/// first two.
		/// </summary>
		internal FlightControlBase(DiagramNode v, DiagramNode w, DiagramNode x)
		{
			firstVector = v;
			secondVector = w;
			thirdVector = x;
		}

		/// <summary>
		/// The same value-change args type is used to detach, so the object passed to DetachSource
		/// should be the one that was attached.
		/// </summary>
		public void AttachSource(FlightSystems.ValueChangeArgs v)
		{
			try
			{
				((SourceAttacher)Module1.Invoke.Invoke(876)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		public void DetachSource(FlightSystems.ValueChangeArgs v)
		{
			try
			{
				((SourceDetacher)Module1.Invoke.Invoke(877)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Names the three axes that have their own Apply method and snapshot builder below.
		/// </summary>
		public enum ControlAxis
		{
			Roll,
			Pitch,
			Rudder
		}

		/// <summary>
		/// Each subclass decides how an input value acts on its axis; the base class calls none of
		/// these in the shown code.
		/// </summary>
		protected abstract void ApplyRollInput(double p0);

		protected abstract void ApplyPitchInput(double p0);

		protected abstract void ApplyRudderInput(double p0);

		/// <summary>
		/// Empty in the base, so calling it on a subclass that does not override it has no effect;
		/// the same holds for the hooks that follow.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetPitchLevel(int v)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetRollLevel(int v)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetPhase(int v)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetEnabled(bool v)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnEnabledChanged(bool v)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
		}

		/// <summary>
		/// Internal, so only code in this assembly can start the object.
		/// </summary>
		internal void Start()
		{
			try
			{
				((Starter)Module1.Invoke.Invoke(878)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the delegate's result, which reports whether engaging went through.
		/// </summary>
		public virtual bool TryEngage(bool v)
		{
			try
			{
				return ((EngageHandler)Module1.Invoke.Invoke(879)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		public virtual bool TryDisengage(bool v)
		{
			try
			{
				return ((DisengageHandler)Module1.Invoke.Invoke(880)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Protected helper for subclasses that converts a double input to float through the
		/// numbered delegate; ThrottleScale is the float field kept alongside it.
		/// </summary>
		protected float ScaleToFloat(double v)
		{
			try
			{
				return ((FloatConverter)Module1.Invoke.Invoke(881)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Callers outside the class can read the index but only this class can change it, and the
		/// setter writes the field directly without a delegate.
		/// </summary>
		internal int ActiveIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return activeIndex;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				activeIndex = value;
			}
		}

		/// <summary>
		/// Private, so only code inside this class reaches it; ApplyCommand is the public entry
		/// that takes the same phase plus an extra flag.
		/// </summary>
		private void HandleCommand(DevicePhase v)
		{
			try
			{
				((CommandHandler)Module1.Invoke.Invoke(882)).Invoke(this, v);
			}
			catch
			{
				throw;
			}
		}

		public virtual void ApplyCommand(DevicePhase v, bool w)
		{
			try
			{
				((CommandApplier)Module1.Invoke.Invoke(883)).Invoke(this, v, w);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Takes no arguments, so StateChanged subscribers learn that something changed but must
		/// read the properties to see what.
		/// </summary>
		public delegate void ChangedHandler();

		/// <summary>
		/// Left to each subclass; the base keeps no field for it.
		/// </summary>
		public abstract bool IsActive { get; }

		/// <summary>
		/// Each builder returns a string-keyed dictionary of values for one axis, one per member of
		/// ControlAxis.
		/// </summary>
		internal abstract System.Collections.Generic.Dictionary<string, object> BuildRollSnapshot();

		internal abstract System.Collections.Generic.Dictionary<string, object> BuildPitchSnapshot();

		internal abstract System.Collections.Generic.Dictionary<string, object> BuildRudderSnapshot();
	}
}
