/*
 * Tracks two overload levels that are raised by failure alerts, and exposes three named options:
 * Left, Right and IFE. The constructor creates a minor and a major FailureAlert, both with alert
 * code 24. It wires each alert's Raised and Cleared events to handlers that set MinorOverload or
 * MajorOverload to true or false. Those property setters, Update and the Option members that
 * change state forward to handlers fetched from Module1.Invoke by number and cast to the file's
 * private delegates. The getters read the backing fields directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace FlightSimBridge
{
	internal class OverloadWarningIndicator : BaseSystem
	{
		private IndicatorPanel panel;

		public List<OverloadWarningIndicator.Option> Options;

		private bool minorOverload;

		private bool majorOverload;

		/// <summary>
		/// The getter returns minorOverload directly, but the setter does not assign it here; it
		/// passes the value to the fetched MinorSetHandler. MajorOverload follows the same split.
		/// </summary>
		private bool MinorOverload
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return minorOverload;
			}
			set
			{
				try
				{
					((MinorSetHandler)Module1.Invoke.Invoke(108)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		private bool MajorOverload
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return majorOverload;
			}
			set
			{
				try
				{
					((MajorSetHandler)Module1.Invoke.Invoke(109)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public OverloadWarningIndicator(IndicatorPanel indicatorPanel) : base("BPCU")
		{
			panel = indicatorPanel;
			// All three options are created with a null action, so none of them carries an
			// ActionHandler.
			Options = new List<Option>
			{
				new Option("Left", null),
				new Option("Right", null),
				new Option("IFE", null)
			};
			FailureAlert minorAlert = new FailureAlert("Overload 1", EntityLookup.Resolve(GlobalEntityEnum.F_BPCU_MINOR), new AlertCode(new short[]
			{
				24
			}), "Overload condition exists.", "Overload", "Minor", Array.Empty<AlertAction>());
			// A raise passes true and a clear passes false to the MinorOverload setter; the major
			// alert below does the same for MajorOverload.
			minorAlert.Raised += OnMinorRaised;
			minorAlert.Cleared += OnMinorCleared;
			FailureAlert majorAlert = new FailureAlert("Overload 2", EntityLookup.Resolve(GlobalEntityEnum.F_BPCU_MAJOR), new AlertCode(new short[]
			{
				24
			}), "Overload condition exists.", "Overload", "Major", Array.Empty<AlertAction>());
			majorAlert.Raised += OnMajorRaised;
			majorAlert.Cleared += OnMajorCleared;
		}

		public override void Update(double value)
		{
			try
			{
				((UpdateHandler)Module1.Invoke.Invoke(110)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMinorRaised()
		{
			MinorOverload = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMinorCleared()
		{
			MinorOverload = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMajorRaised()
		{
			MajorOverload = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMajorCleared()
		{
			MajorOverload = false;
		}

		/// <summary>
		/// Named entry exposed as an IFlightIdentity. The callsign is the name given to the
		/// constructor, the flight state is always Inactive, and the identity number starts at
		/// int.MinValue.
		/// </summary>
		public class Option : IFlightIdentity
		{
			private string optionName;

			private Option.ActionHandler optionAction;

			private Option.ChangedHandler changedHandlers;

			private int identityNumber = int.MinValue;

			public Option(string name, Option.ActionHandler action)
			{
				optionName = name;
				optionAction = action;
				// Each option starts at level 0, set through the same handler that later SetLevel
				// calls use.
				SetLevel(0);
			}

			/// <summary>
			/// Adding or removing a subscriber is forwarded to fetched handlers rather than
			/// combined into changedHandlers here.
			/// </summary>
			public event ChangedHandler Changed
			{
				add
				{
					try
					{
						((AddHandler)Module1.Invoke.Invoke(111)).Invoke(this, value);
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
						((RemoveHandler)Module1.Invoke.Invoke(112)).Invoke(this, value);
					}
					catch
					{
						throw;
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Availability GetFlightState()
			{
				return Availability.Inactive;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public string GetCallsign()
			{
				return optionName;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetIdentityNumber()
			{
				return identityNumber;
			}

			internal void SetLevel(int level)
			{
				try
				{
					((LevelHandler)Module1.Invoke.Invoke(113)).Invoke(this, level);
				}
				catch
				{
					throw;
				}
			}

			public delegate void ChangedHandler();

			public delegate void ActionHandler();

			private delegate void AddHandler(Option instance, Option.ChangedHandler handler);

			private delegate void RemoveHandler(Option instance, Option.ChangedHandler handler);

			private delegate void LevelHandler(Option instance, int level);
		}

		[Serializable]
		private sealed class PredicateCache
		{
			public static Func<ValueRangeIndicator, bool> Predicate;

			public static readonly PredicateCache Instance = new PredicateCache();

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PredicateCache()
			{
			}

			/// <summary>
			/// Negates IsReady, so a ready indicator gives false and one that is not yet ready
			/// gives true.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsNotReady(ValueRangeIndicator indicator)
			{
				return !indicator.IsReady();
			}
		}

		private delegate void MinorSetHandler(OverloadWarningIndicator instance, bool value);

		private delegate void MajorSetHandler(OverloadWarningIndicator instance, bool value);

		private delegate void UpdateHandler(OverloadWarningIndicator instance, double value);
	}
}
