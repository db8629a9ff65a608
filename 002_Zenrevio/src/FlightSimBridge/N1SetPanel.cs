/*
 * Sets up the N1 SET four-position selector (AUTO, 1, 2, Both) and its rotary encoder. The
 * selector calls OnN1SetSelected and the encoder calls OnN1Rotated. The panel exposes any rotary
 * values it holds.
 */
namespace FlightSimBridge;

using global::System.Runtime.CompilerServices;
using global::ObdeTro;

internal partial class N1SetPanel
{
	private IFlightIdentity _n1SetButton;

	/// <summary>
	/// This stays null until it is assigned, so HasRotaryValues is false before then.
	/// </summary>
	private float[] _rotaryValues;

	public bool HasRotaryValues
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _rotaryValues != null;
		}
	}

	public float[] RotaryValues
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Returns the stored array itself, so callers can read null here and should check
			// HasRotaryValues first.
			return _rotaryValues;
		}
	}

	public N1SetPanel()
	{
		_n1SetButton = new ButtonControl("N1 SET", EntityLookup.GetEntity(GlobalEntityEnum.S_MIP_N1_SET), Availability.Secondary, new ButtonControl.ButtonAction(OnN1SetSelected), new string[4]
		{
			"AUTO",
			"1",
			"2",
			"Both"
		});
		new EncoderControl("N1 SET Rotary", EntityLookup.GetEntity(GlobalEntityEnum.E_MIP_N1_SET), Availability.Secondary, EntityLookup.GetEntity(GlobalEntityEnum.S_MIP_N1_SET_VALUE), new EncoderControl.EncoderAction(OnN1Rotated), false);
	}
}
