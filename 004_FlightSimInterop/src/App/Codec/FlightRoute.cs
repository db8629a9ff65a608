/*
 * Holds the state of one route: its legs, a result object, turn segments, and distances and
 * offsets keyed by int, all built around the spacing settings given at construction. The
 * constructor stores only those settings, so every other instance field stays null, false or zero
 * until code in the class fills it. Legs and Result have private setters, so only the class can
 * replace them. The static fields are shared by every instance.
 */
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		/// <summary>
		/// A struct, so the constructor keeps its own copy, and later changes to DefaultSpacing or
		/// TightSpacing do not reach routes already built.
		/// </summary>
		public struct SpacingSettings
		{
			public double Spacing;
		}

		public delegate void CountChangedHandler(int count);

		public CountChangedHandler CountChanged;

		private bool logEnabled;

		private MapLeg[] savedLegs;

		private bool isReady;

		private MapLeg[] legs;

		public RouteResult Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		public MapLeg[] Legs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return legs;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				legs = value;
			}
		}

		public Dictionary<int, TurnSegment> TurnSegments;

		public Dictionary<int, double> LegDistances;

		public Dictionary<int, double> LegOffsets;

		private LegRecord[] records;

		private SpacingSettings settings;

		/// <summary>
		/// Two presets, with Spacing 200.0 and 10.0. These are static fields, not readonly, so any
		/// code can reassign them.
		/// </summary>
		public static SpacingSettings DefaultSpacing = new SpacingSettings
		{
			Spacing = 200.0
		};

		public static SpacingSettings TightSpacing = new SpacingSettings
		{
			Spacing = 10.0
		};

		/// <summary>
		/// Static, so setting MaxStepCount changes it for all instances; the setter accepts any int
		/// without a range check.
		/// </summary>
		private static int maxStepCount = 25;

		private int currentStep = 1;

		public static bool TraceEnabled = true;

		/// <summary>
		/// One list shared by all routes. List&lt;T&gt; is not thread-safe, so concurrent writers
		/// need outside locking.
		/// </summary>
		public static List<Tuple<double, double, string>> LabeledPoints = new List<Tuple<double, double, string>>();

		public static int MaxStepCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maxStepCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				maxStepCount = value;
			}
		}

		/// <summary>
		/// Settings is copied in by value; Legs, Result and the dictionaries remain null here.
		/// </summary>
		public FlightRoute(SpacingSettings settings)
		{
			this.settings = settings;
		}
	}
}
