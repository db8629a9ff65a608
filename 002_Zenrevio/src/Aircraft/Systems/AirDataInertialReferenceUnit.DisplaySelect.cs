/*
 * Holds one shared instance and static delegate fields that serve as callbacks over IrsUnit, plus
 * predicates that each read a single state of the unit passed in.
 */
using System;

namespace Aircraft_Systems
{
	partial class AdirsPanel
	{
		[Serializable]
		private sealed partial class UnitPredicates
		{
			public static readonly UnitPredicates Instance = new UnitPredicates();
			public static Func<IrsUnit, bool> IsAvailableUnit;
			/// <summary>
			/// The AdirsPanel constructor fills this the first time and reuses it afterwards.
			/// </summary>
			public static MultiStateSwitch.ChangeCallback ValueChanged;
			public static Func<IrsUnit, bool> IsTestUnit;
			public static Func<IrsUnit, bool> IsLeftUnit;
			public static Func<IrsUnit, bool> IsRightUnit;

			internal bool IsAttitudeMode(IrsUnit unit)
			{
				return unit.Mode == IrsUnit.UnitMode.Attitude;
			}

			internal bool HasPendingAlign(IrsUnit unit)
			{
				return unit.IsAlignPending();
			}

			internal bool IsFaulted(IrsUnit unit)
			{
				return unit.IsFaulted;
			}

			internal bool IsUnitDisplayOn(IrsUnit unit)
			{
				return unit.IsDisplayOn;
			}
		}
	}
}
