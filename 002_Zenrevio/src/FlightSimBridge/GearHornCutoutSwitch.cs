/*
 * Models a throttle-mounted gear horn cutout push button with Off and Pushed positions. The
 * ButtonControl calls OnCutoutChanged with two position values. That callback, Tick and the
 * IsCutoutPressed getter each fetch a handler through Module1.Invoke.Invoke and call it with this
 * instance. The handler can then work with isPressed, isPowered, isCutout and pressedTime.
 */
namespace FlightSimBridge;

using global::System;

using global::ObdeTro;

using global::System.Collections;

using global::System.Collections.Generic;

using global::System.Collections.Concurrent;

using global::System.Collections.Specialized;

using global::System.Dynamic;

using global::System.Linq.Expressions;

using global::System.Reflection;

using global::System.Runtime.CompilerServices;

using global::System.Threading;

using global::System.Threading.Tasks;

using global::System.Windows.Forms;

using global::System.Runtime.InteropServices;

using global::Microsoft.Win32.SafeHandles;

internal class GearHornCutoutSwitch : BaseSystem
{
	private bool isPressed;
	private bool isPowered;
	private bool isCutout;
	/// <summary>
	/// Starts at DateTime.MinValue, and no code in this class assigns it directly.
	/// </summary>
	private DateTime pressedTime = DateTime.MinValue;
	public ButtonControl CutoutSwitch { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private set; }
	public GearHornCutoutSwitch() {
		// The control is kept in CutoutSwitch, and its private setter means only this class can
		// replace it.
		CutoutSwitch = new ButtonControl("Gear horn cutout", EntityLookup.GetEntityId(GlobalEntityEnum.S_THROTTLE_GEAR_WARNING_CUTOUT), Availability.Throttle, new ButtonControl.ButtonAction(OnCutoutChanged), new string[]
		{
				"Off",
				"Pushed"
		});
	}
	public bool IsCutoutPressed { get {
			try
			{
				return ((ReadHandler)Module1.Invoke.Invoke(318))(this);
			}
			catch
			{
				throw;
			}
		} }
	public override void Tick()
	{
		try
		{
			((TickHandler)Module1.Invoke.Invoke(319))(this);
		}
		catch
		{
			throw;
		}
	}
	/// <summary>
	/// Forwards v and w unchanged, in that order, to ChangeHandler as oldValue and newValue.
	/// </summary>
	private void OnCutoutChanged(int v, int w)
	{
		try
		{
			((ChangeHandler)Module1.Invoke.Invoke(320))(this, v, w);
		}
		catch
		{
			throw;
		}
	}
	private delegate bool ReadHandler(GearHornCutoutSwitch instance);
	private delegate void TickHandler(GearHornCutoutSwitch instance);
	/// <summary>
	/// The parameter names give the order the handler receives: old position first, then new.
	/// </summary>
	private delegate void ChangeHandler(GearHornCutoutSwitch instance, int oldValue, int newValue);
}
