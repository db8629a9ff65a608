/*
 * Wraps a native library's cdecl exports to drive force-feel control channels, extending a flight
 * model base with a fourth instrument. Constructing an instance registers it as the static current
 * controller, replacing any earlier one. Connection status lives in a static flag that Disconnect
 * clears after calling the native disconnect. Reset, friction, force gain and gradient requests go
 * straight to native functions with the caller's channel number. The three report methods share
 * one builder and differ only in the selector they pass.
 */
#pragma warning disable
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FlightDataBridge
{
	internal partial class E2mChannelController : FlightModel
	{
		internal delegate void ShutdownHandler();

		private enum ControllerState
		{
			Boot,
			Stopped,
			Off,
			Init,
			Run,
			Disengage,
			Fail
		}

		/// <summary>
		/// Holds the most recently constructed controller, because the constructor overwrites it
		/// each time.
		/// </summary>
		private static E2mChannelController current;

		/// <summary>
		/// Static, so every instance sees and changes the same connection status through
		/// IsConnected.
		/// </summary>
		private static bool isConnected;

		internal static ShutdownHandler ShutdownCallback;

		private FlightInstrument fourthInstrument;

		private float storedValue1;

		private float storedValue2;

		private float storedValue3;

		private float storedValue4;

		private float storedValue5;

		internal static bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isConnected;
			}
			set
			{
				isConnected = value;
			}
		}

		/// <summary>
		/// With no CharSet given, DllImport marshals the ip string as ANSI, and every import here
		/// uses the cdecl convention to match the native exports.
		/// </summary>
		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool init_e2m(string ip, int port);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool disconnect_e2m();

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void process();

		/// <summary>
		/// The per-channel getters pass the integer channel straight through to the native side,
		/// with no bounds check here.
		/// </summary>
		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern float getPosition(int channel);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int getState(int channel);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern float getTrimPosition(int channel);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern float getForce(int channel);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void SetStateTarget(int state);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void initDefault();

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void sendReset();

		/// <summary>
		/// One call sets trim speed and all autopilot parameters for a channel together, so each
		/// value must be supplied even when only one changes.
		/// </summary>
		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setTrimAndAP(int channel, bool APEngaged, float TrimSpeed, float APPosition, float APMaxSpeed, float APFeedbackGain);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setFwdStopPos(int channel, float position);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setFwdStopNeg(int channel, float position);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setFriction(int channel, float friction);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setGradient(int channel, float gradient);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setStabilizer(float value);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setDynamicPressure(float value);

		[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void setForceGain(int channel, float gain);

		[MethodImpl(MethodImplOptions.NoInlining)]
		static E2mChannelController()
		{
		}

		/// <summary>
		/// The base class takes the first three instruments; the fourth is kept only on this
		/// subclass.
		/// </summary>
		internal E2mChannelController(FlightInstrument firstInstrument, FlightInstrument secondInstrument, FlightInstrument thirdInstrument, FlightInstrument fourthInstrument)
			: base(firstInstrument, secondInstrument, thirdInstrument)
		{
			this.fourthInstrument = fourthInstrument;
			// Registering here means whichever instance was built last becomes the static current
			// controller.
			current = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Disconnect()
		{
			// The bool result of the native disconnect is ignored, so the flag below is cleared
			// even if disconnecting fails.
			disconnect_e2m();
			IsConnected = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnReset()
		{
			sendReset();
		}

		public override bool IsReady
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reports ready unconditionally, whatever the connection state.
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private float NormalizeWord(double value)
		{
			// Scales a 16-bit word to a fraction: 65535 gives 1.0, 32767.5 gives 0.5 and 0 gives
			// 0. Nothing clamps the result, so inputs above 65535 give values over 1.
			return (float)(value / 65535.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override Dictionary<string, object> GetStateSnapshot()
		{
			// Selector 1 picks the state snapshot; configuration uses 2 and diagnostics 3, all
			// built by the same method.
			return BuildReport(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override Dictionary<string, object> GetConfiguration()
		{
			return BuildReport(2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override Dictionary<string, object> GetDiagnostics()
		{
			return BuildReport(3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyFriction(int channel, float friction)
		{
			// The channel and friction values are forwarded unchanged, with no range check, and
			// the gain and gradient setters below do the same.
			setFriction(channel, friction);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyForceGain(int channel, float gain)
		{
			setForceGain(channel, gain);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyGradient(int channel, float gradient)
		{
			setGradient(channel, gradient);
		}
	}
}
