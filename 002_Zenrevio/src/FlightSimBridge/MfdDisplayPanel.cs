/*
 * Tracks which MFD display type is selected, starting at SEI. The constructor creates SYS and ENG
 * push buttons that call OnSysSelected and OnEngSelected. ResetDisplayType puts the selection back
 * to SEI.
 */
namespace FlightSimBridge;

using global::System.Runtime.CompilerServices;
using global::ObdeTro;

internal partial class MfdDisplayPanel
{
	private bool _isPushed;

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

	private DisplayTypeEnum _displayType = DisplayTypeEnum.SEI;

	public MfdDisplayPanel()
	{
		new ButtonControl("MFD SYS", EntityLookup.GetEntity(GlobalEntityEnum.S_MFD_SYS), Availability.Secondary, new ButtonControl.ButtonAction(OnSysSelected), new string[2]
		{
			"Normal",
			"Pushed"
		});
		new ButtonControl("MFD ENG", EntityLookup.GetEntity(GlobalEntityEnum.S_MFD_ENG), Availability.Secondary, new ButtonControl.ButtonAction(OnEngSelected), new string[2]
		{
			"Normal",
			"Pushed"
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DisplayTypeEnum GetDisplayType()
	{
		return _displayType;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetDisplayType()
	{
		_displayType = DisplayTypeEnum.SEI;
	}
}
