/*
 * Sets up the failure elements for one engine and links them to its start-fault state. The
 * constructor names everything "Engine 1" or "Engine 2", builds NetworkElement objects and
 * subscribes handlers to their Activated and Updated events. The start-fault handlers write
 * _startType, which SetStartType can also overwrite and StartType exposes. A GateElement reports
 * the engine's vibration state through QueryEngineFlag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace AlteLin
{
	internal partial class EngineMalfunctions
	{
		/// <summary>
		/// Null means no start fault is selected. Otherwise it holds whichever value the last Set*
		/// handler or SetStartType call wrote.
		/// </summary>
		internal LoaderStep14.StartFault? StartType
		{
			get
			{
				return this._startType;
			}
		}

		public EngineMalfunctions(bool aa)
		{
			// MinValue is used as the "never latched" time, so any elapsed-time comparison against
			// it starts out very large.
			this._latchTime = DateTime.MinValue;
			this._vibrationCurve = new InterpolationTable(new double[]
			{
				0.0,
				0.0,
				0.05,
				6.0,
				0.1,
				10.0,
				1.0,
				20.0
			});
			// With aa = true the engine gets index 0 and the name "Engine 1". With aa = false it
			// gets index 1 and "Engine 2". The index later picks the left or right vibration
			// entity for the gate.
			this._engineIndex = ((!aa) ? 1 : 0);
			string text = "Engine " + (aa ? "1" : "2");
			// The five start faults and the two bird-strike variants exist only when
			// AdvancedFailures is on. Otherwise BirdStrikeVibration and BirdStrikeFail stay null,
			// so any code that reads them must allow for that.
			if (NameHook.Instance.AdvancedFailures)
			{
				// Each start-fault element follows the same pattern. Activated records the
				// matching StartFault kind in _startType, and Updated runs the paired Start*
				// handler.
				NetworkElement hotStart = new NetworkElement(text + " hot start", null, new CyvoTor.ATA(new short[]
				{
					80
				}), "Engine hot start", "Hot start", text, new ElementOption[0]);
				hotStart.Activated += this.SetHotStart;
				hotStart.Updated += this.StartHotStart;
				NetworkElement hotStartHighFF = new NetworkElement(text + " hot start high FF", null, new CyvoTor.ATA(new short[]
				{
					80
				}), "Engine hot start high FF", "Hot start high FF", text, new ElementOption[0]);
				hotStartHighFF.Activated += this.SetHotStartHighFF;
				hotStartHighFF.Updated += this.StartHotStartHighFF;
				NetworkElement hungStart = new NetworkElement(text + " hung start", null, new CyvoTor.ATA(new short[]
				{
					80
				}), "Engine hung start", "Hung start", text, new ElementOption[0]);
				hungStart.Activated += this.SetHungStart;
				hungStart.Updated += this.StartHungStart;
				NetworkElement noN1 = new NetworkElement(text + " no N1", null, new CyvoTor.ATA(new short[]
				{
					80
				}), "No N1 rotation", "No N1 rotation", text, new ElementOption[0]);
				noN1.Activated += this.SetNoN1;
				noN1.Updated += this.StartNoN1;
				NetworkElement noIgnition = new NetworkElement(text + " no ignition", null, new CyvoTor.ATA(new short[]
				{
					80
				}), "No ignition", "No ignition", text, new ElementOption[0]);
				noIgnition.Activated += this.SetNoIgnition;
				noIgnition.Updated += this.StartNoIgnition;
				this.BirdStrikeVibration = new NetworkElement("Bird Strike with Vibration on " + text, null, new CyvoTor.ATA(new short[]
				{
					70
				}), "A bird strike occured and caused excessive vibration on " + text, "Bird Strike with vibration", text, new ElementOption[0]);
				this.BirdStrikeFail = new NetworkElement("Bird Strike with " + text + " Fail", null, new CyvoTor.ATA(new short[]
				{
					70
				}), "A bird strike occured and caused a fail on " + text, "Bird Strike with engine fail", text, new ElementOption[0]);
				// Updating a bird-strike variant invalidates the general element it stands for.
				// Updating the failure variant invalidates Failure, and updating the vibration
				// variant invalidates Vibrations.
				this.BirdStrikeFail.Activated += this.StartBirdStrikeFail;
				this.BirdStrikeFail.Updated += this.InvalidateFailure;
				this.BirdStrikeVibration.Activated += this.StartVibrationAlert;
				this.BirdStrikeVibration.Updated += this.InvalidateVibrations;
			}
			this.Vibrations = new NetworkElement(text + " vibrations", null, new CyvoTor.ATA(new short[]
			{
				70
			}), text + " has excessive vibrations.", "Engine vibration", text, new ElementOption[0]);
			this.Failure = new NetworkElement(text + " failure", null, new CyvoTor.ATA(new short[]
			{
				70
			}), text + " has failed.", "Engine failure", text, new ElementOption[0]);
			// OnFailure runs on both activation and update, so the engine's failed state is
			// applied again whenever the element changes.
			this.Failure.Activated += this.OnFailure;
			this.Failure.Updated += this.OnFailure;
			// The aircraft-level handler is subscribed after OnFailure. It therefore follows it in
			// the event's invocation list.
			this.Failure.Activated += () => Aircraft.Instance.HandleEngineFailure();
			this.OilFilterClogged = new NetworkElement(text + " oil filter", null, new CyvoTor.ATA(new short[]
			{
				70
			}), text + " scavenge oil filter is clogged.", "Scanvenge oil filter clogged", text, new ElementOption[0]);
			this.BirdStrike = new NetworkElement("Bird Strike", null, new CyvoTor.ATA(new short[]
			{
				70
			}), "A bird strike is set to occur", "Bird Strike", text, new ElementOption[0]);
			this.BirdStrike.Activated += this.StartBirdStrike;
			// The gate is not kept in a field. It is tied to the left or right engine-vibration
			// entity by _engineIndex, and QueryEngineFlag supplies its state.
			new GateElement("Vibrations " + text, GlobalEntities.ActiveFlightPath, EntityResolver.ToEntityId((this._engineIndex == 0) ? ObdeTro.GlobalEntityEnum.LeftEngineVibration : ObdeTro.GlobalEntityEnum.RightEngineVibration), new GateElement.GateStateQuery(this.QueryEngineFlag));
		}

		public bool HotStartEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hotStartEnabled;
			}
		}

		/// <summary>
		/// The latch flag and the fault kind are written together. Passing null for ab clears the
		/// selected start fault whatever the value of aa.
		/// </summary>
		internal void SetStartType(bool aa, LoaderStep14.StartFault? ab)
		{
			this._isLatched = aa;
			this._startType = ab;
		}

		public bool IsLatched
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isLatched;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetHotStart()
		{
			// Activating a start fault replaces any fault selected earlier, so only one start
			// fault is recorded at a time.
			this._startType = new LoaderStep14.StartFault?(LoaderStep14.StartFault.Hotstart);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetHotStartHighFF()
		{
			this._startType = new LoaderStep14.StartFault?(LoaderStep14.StartFault.HotstartFF);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetHungStart()
		{
			this._startType = new LoaderStep14.StartFault?(LoaderStep14.StartFault.HungStart);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetNoN1()
		{
			this._startType = new LoaderStep14.StartFault?(LoaderStep14.StartFault.NoN1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetNoIgnition()
		{
			this._startType = new LoaderStep14.StartFault?(LoaderStep14.StartFault.NoIgnition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvalidateFailure()
		{
			// Forwards a bird-strike update to the general Failure element.
			this.Failure.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvalidateVibrations()
		{
			this.Vibrations.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task RunEngineUpdateAsync()
		{
			// Runs the engine update against the shared Aircraft instance, with null as the second
			// argument.
			return this.UpdateEngineAsync(Aircraft.Instance, null);
		}

		private const double N1Reference = 27.0;

		private bool _isLatched;

		private DateTime _lastChangeTime;

		private double _targetValue;

		private bool _hotStartEnabled;

		private bool _pending;

		private double[,] _table;

		/// <summary>
		/// Set to DateTime.MinValue in the constructor rather than left at its default.
		/// </summary>
		private DateTime _latchTime;

		private CalibrationTable _calibration;

		private int _engineIndex;

		private bool _active;

		/// <summary>
		/// Created for every engine, whether or not AdvancedFailures is set, unlike the bird-strike
		/// variants.
		/// </summary>
		internal NetworkElement Failure;

		internal NetworkElement Vibrations;

		internal NetworkElement OilFilterClogged;

		internal NetworkElement BirdStrike;

		internal NetworkElement BirdStrikeVibration;

		internal NetworkElement BirdStrikeFail;

		/// <summary>
		/// Kept next to _vibrationCurve, the interpolation table built in the constructor from
		/// eight constant values.
		/// </summary>
		private double _vibrationLevel;

		private InterpolationTable _vibrationCurve;
	}
}
