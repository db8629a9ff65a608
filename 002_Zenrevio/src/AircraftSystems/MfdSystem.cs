/*
 * Models the MFD SYS and MFD ENG push switches on the main panel and tracks the selected display
 * type. Each switch change arrives as a new value and a previous value, and is passed on to a
 * delegate resolved from Module1.Invoke. The display type starts at SEI, GetDisplayType reports
 * it, and ResetDisplayType puts it back to SEI.
 */
using System.Runtime.CompilerServices;
using ObdeTro;
namespace AircraftSystems
{
	internal class MfdSystem
	{
		private bool _isPushed;
		private ObdeTro.DisplayTypeEnum _displayType = ObdeTro.DisplayTypeEnum.SEI;
		public bool IsPushed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isPushed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_isPushed = value;
			}
		}
		private delegate bool EnabledCheck(MfdSystem p0);
		private delegate void SystemDisplaySetter(MfdSystem p0, int p1, int p2);
		private delegate void EngineDisplaySetter(MfdSystem p0, int p1, int p2);
		public MfdSystem()
		{
			// Both switches have two positions, Normal and Pushed, and report changes through the
			// callbacks declared below.
			new SwitchControl("MFD SYS", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MFD_SYS), ControlGroup.MainPanel, new SwitchControl.SwitchValueSource(OnSystemSwitchChanged), "Normal", "Pushed");
			new SwitchControl("MFD ENG", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MFD_ENG), ControlGroup.MainPanel, new SwitchControl.SwitchValueSource(OnEngineSwitchChanged), "Normal", "Pushed");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObdeTro.DisplayTypeEnum GetDisplayType()
		{
			return _displayType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetDisplayType()
		{
			_displayType = ObdeTro.DisplayTypeEnum.SEI;
		}
		public bool IsEnabled()
		{
			try
			{
				return ((EnabledCheck)Module1.Invoke.Invoke(807))(this);
			}
			catch
			{
				throw;
			}
		}
		private void OnSystemSwitchChanged(int value, int previous)
		{
			try
			{
				((SystemDisplaySetter)Module1.Invoke.Invoke(808))(this, value, previous);
			}
			catch
			{
				throw;
			}
		}
		private void OnEngineSwitchChanged(int value, int previous)
		{
			try
			{
				((EngineDisplaySetter)Module1.Invoke.Invoke(809))(this, value, previous);
			}
			catch
			{
				throw;
			}
		}
	}
}
