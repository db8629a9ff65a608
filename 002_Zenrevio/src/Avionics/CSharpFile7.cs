/*
 * Tracker events drive a forecast view: applying tracker changes asks the FMS computer to
 * recalculate, and clearing them resets the view's forecast state. TransitionSettings fills a
 * table of four entries, keyed by the SettingId values, with ranges and the configured transition
 * level.
 */
using System;
using System.Runtime.CompilerServices;

namespace Avionics
{
	internal partial class ForecastView : Timeline<TransitionSettings>
	{
		private ForecastState state;

		private readonly FmsComputer fms;

		public ForecastView(FmsComputer fms)
		{
			this.fms = fms;
			DescriptionKey = "desForecast";
			state = new ForecastState(-1);
			// The handlers are attached when the view is constructed, so the view reacts to
			// tracker changes from then on.
			Tracker.Updated += new Action(OnTrackerUpdated);
			Tracker.Applied += new Action(OnTrackerApplied);
			Tracker.Cleared += new Action(OnTrackerCleared);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTrackerApplied()
		{
			fms.Recalculate(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTrackerCleared()
		{
			state.Reset();
		}

		private partial struct ForecastState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ForecastState(int index)
			{
				this.index = index;
				cachedIndex = null;
				tag = null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetTag(Bearing tag)
			{
				this.tag = tag;
			}

			private int? cachedIndex;

			private Bearing tag;

			private int index;
		}
	}

	internal class TransitionSettings : HistoryItem
	{
		/// <summary>
		/// Enum values double as indexes into EntriesById, so their order must match the
		/// constructor's assignments.
		/// </summary>
		internal enum SettingId
		{
			TransitionLevel,
			Qnh,
			IsaDev,
			TaiOnOff
		}

		internal Scenario Settings = new Scenario();

		public TransitionSettings()
		{
			ParameterItem transitionLevelItem = Config.Find("transitionLevel");
			double? configuredLevel = ParameterItemExtensions.GetStart(transitionLevelItem);
			// With no configured start value the level falls back to 18000; either way it is
			// bounded to -1000 through 40000.
			EntriesById[(int)SettingId.TransitionLevel] = new Setting("TransitionLevel", configuredLevel.HasValue ? configuredLevel.GetValueOrDefault() : 18000d, -1000d, 40000d);
			EntriesById[(int)SettingId.Qnh] = new BandParameter("Qnh", 5, false, 800d, 1200d);
			EntriesById[(int)SettingId.IsaDev] = new BandParameter("IsaDev", 3, false, -30d, 30d);
			// Both bands share the transition level's -1000 to 40000 range.
			EntriesById[(int)SettingId.TaiOnOff] = new PairSetting
			{
				Left = new BandParameter("Left", 5, false, -1000d, 40000d),
				Right = new BandParameter("Right", 5, false, -1000d, 40000d)
			};
		}
	}
}
