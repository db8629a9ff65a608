/*
 * Watches one gear leg's lock and owns two failure alerts for it, one for failing to lock and one
 * for failing to unlock. The constructor builds the alert texts from the leg index and the lock
 * kind, then subscribes only to lockFailure's Changed event. Check, Reset, IsLockFailed and the
 * Changed callback each run a handler fetched through Module1.Invoke.Invoke with this instance.
 * Evaluate activates the lock failure alert directly. HasFaulted wraps the hasFaulted field, and
 * only this class can set it.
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

internal class GearLockMonitor
{
	private readonly FailureAlert unlockFailure;
	private readonly FailureAlert lockFailure;
	private bool isUplock;
	private bool hasFaulted;
	internal bool IsLockFailed { get {
			try
			{
				return ((CheckFailureHandler)Module1.Invoke.Invoke(337))(this);
			}
			catch
			{
				throw;
			}
		} }
	internal bool HasFaulted { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
			return hasFaulted;
		} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private set {
			hasFaulted = value;
		} }
	internal GearLockMonitor(int e, bool f)
	{
		isUplock = f;
		// Maps the leg index: 1 gives right, 0 gives nose, and any other value, such as 2 or -1,
		// falls through to left.
		string g = e == 1 ? "right" : (e == 0 ? "nose" : "left");
		// h is the capitalized leg name plus " Uplock" when f is true, or " Downlock" when it is
		// false. j is the same text with "Gear: " in front.
		string h = StringHelper.Capitalize(g) + (f ? " Uplock" : " Downlock");
		string j = "Gear: " + StringHelper.Capitalize(g) + (f ? " Uplock" : " Downlock");
		// Both alerts share the same two-value AlertCode. Each gets a one-element AlertAction
		// array whose single slot holds the default value, null.
		lockFailure = new FailureAlert(h + " fails to lock", null, new AlertCode(new short[] {
			32,
			30
		}), h + " does not lock", j, "Fails to lock", new AlertAction[1]);
		unlockFailure = new FailureAlert(h + " fails to unlock", null, new AlertCode(new short[] {
			32,
			30
		}), h + " does not unlock", j, "Fails to unlock", new AlertAction[1]);
		// Only lockFailure is subscribed, so changes to unlockFailure never reach
		// OnLockFailureChanged.
		lockFailure.Changed += OnLockFailureChanged;
	}
    /// <summary>
    /// The optional flag defaults to false and is passed through unchanged as the handler's force
    /// argument.
    /// </summary>
    internal void Check(bool e = false)
    {
        try
        {
            ((CheckHandler)Module1.Invoke.Invoke(338))(this, e);
        }
        catch
        {
            throw;
        }
    }

    internal void Reset()
    {
        try
        {
            ((ResetHandler)Module1.Invoke.Invoke(339))(this);
        }
        catch
        {
            throw;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal void Evaluate()
	{
		// Only the lock failure alert is activated here; unlockFailure is left as it is.
		lockFailure.Activate();
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal void OnLoad() { }
	private void OnLockFailureChanged()
	{
		try
		{
			((FailureChangedHandler)Module1.Invoke.Invoke(340))(this);
		}
		catch
		{
			throw;
		}
	}
	private delegate bool CheckFailureHandler(GearLockMonitor instance);
	private delegate void CheckHandler(GearLockMonitor instance, bool force = false);
	private delegate void ResetHandler(GearLockMonitor instance);
	private delegate void FailureChangedHandler(GearLockMonitor instance);
}
