/*
 * Links the aircraft-model callbacks inherited from AircraftBase to functions in the native e2mdll
 * library. It sends trim, autopilot, stop, friction, gradient and force-gain settings for numbered
 * channels, and reads positions back from those channels. Connect runs the native init and then a
 * reset before it sets the static Online flag, and Disconnect clears that flag. GetVersion does
 * not use the library: it queries a fixed UDP endpoint on its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net;

class TrimActuator : AircraftBase
{
    /// <summary>
    /// Holds the most recently constructed instance, since the constructor overwrites it each time.
    /// </summary>
    private static TrimActuator _obj;
    private static bool _online;
    internal static VoidCallback ResetHandler;
    private ControlLever _trimLever;
    private float _gradientOffset;
    private float _gradientBoost;
    private float _gradientScale;
    private float _frictionScale;
    private float _forceScale;


    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern bool init_e2m(string ip, int port);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
	static extern bool disconnect_e2m();
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void process();
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern float getPosition(int channel);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int getState(int channel);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern float getTrimPosition(int channel);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern float getForce(int channel);  
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void SetStateTarget(int state);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void initDefault();
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void sendReset();
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setTrimAndAP(int channel, bool APEngaged, float TrimSpeed, float APPosition, float APMaxSpeed, float APFeedbackGain);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setFwdStopPos(int channel, float position);
    [DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setFwdStopNeg(int channel, float position);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
	static extern void setFriction(int channel, float friction);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
	static extern void setGradient(int channel, float gradient);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
	static extern void setStabilizer(float value);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void setDynamicPressure(float value);
	[DllImport("e2mdll.dll", CallingConvention = CallingConvention.Cdecl)]
	static extern void setForceGain(int channel, float gain);
    /// <summary>
    /// Declares the actuator states, though no member shown here reads getState or converts a value
    /// to this enum.
    /// </summary>
    private enum ActuatorState
    {
        Boot, Stopped, Off, Init, Run, Disengage, Fail
    };
    
    internal static bool Online { get { return _online; } set { _online = value; } }
    internal delegate void VoidCallback();
	/// <summary>
	/// Passes the first three levers to the base class and keeps the fourth lever as the trim
	/// lever.
	/// </summary>
	internal TrimActuator(ControlLever v, ControlLever w, ControlLever x, ControlLever y) : base(v, w, x)
	{
		_trimLever = y;
        _obj = this;
    }

	internal void Disconnect()
	{
		disconnect_e2m();
		Online = false;
	}

	internal void Connect(IPAddress v, int w)
	{
        // A native init that fails leaves Online false and sends no reset.
        if (!init_e2m(v.ToString(), Convert.ToInt32(w)))
            return;
        sendReset();
        Online = true;
    }

    public static string GetVersion()
    {
        byte[] v = {};
        try
        {
            // Sends an empty datagram and waits up to one second for the reply; a timeout or any
            // other socket error is swallowed, which leaves v empty.
            UdpClient v1 = new UdpClient("192.168.2.123", 45000);
            v1.Client.ReceiveTimeout = 1000;
            v1.Send(v, 0);
            var v2 = new IPEndPoint(IPAddress.Any, 0);
            v = v1.Receive(ref v2);
        }
        catch { }
        // Replies shorter than eight bytes give an empty string. Otherwise bytes 4 to 7 are joined
        // with dots, and bytes 0 to 3 form a big-endian integer after the colon; for example,
        // bytes 0,0,1,2 give 258.
        if (v.Length < 8)
            return "";
        else 
            return  v[4].ToString() + "." + v[5].ToString() + "." + v[6].ToString() + "." + v[7].ToString() + ":" + ((v[0] << 24) + (v[1] << 16) + (v[2] << 8) + (v[3])).ToString();
    }

    public override void OnReset()
    {
        sendReset();
    }

	public override bool IsAirborne
	{
		get { return true; }			
	}

	public override void ProcessControlInput(ControlInput v)
	{
		// Maps a speed in the range -45..45 linearly onto 1..-3, so 0 maps to -1 and 45 maps to
		// -3. The same value is passed as both the trim speed and the autopilot maximum speed,
		// with a feedback gain of 2.
		setTrimAndAP(1, v.AutopilotEngaged,
		    (float) (v.MotorTrimSpeed / 45 * -2 - 1),
		    (float) v.AutoTrimPosition,
		    (float) (v.MotorTrimSpeed / 45 * -2 - 1),
		    2);
        setDynamicPressure((float) v.DynamicPressure);
    }

	public override double Altitude
	{
		get
		{
			// Returns the native position of channel 1, not an altitude taken from the simulation;
			// the setter discards its value.
			return getPosition(1);
		}
		set { }
	}

	public override double ClimbRate
	{
		get
		{
			return getPosition(2);
		}
		set { }
	}

	protected override void ApplyRollCommand(double v)
	{
        // Uses the same mapping as ProcessControlInput, so a command of -45 sends 1 as the
        // positive stop on channel 1.
        setFwdStopPos(1, (float)((v / 45) * -2 - 1));
    }

	protected override void ApplyPitchCommand(double v)
	{
        setFwdStopNeg(1, (float)((v / 45) * -2 - 1));
	}

    private float ScaleRaw(double v)
    {
        // Divides by the largest 16-bit unsigned value, so 65535 maps to 1.0 and 0 maps to 0.0.
        return (float)(v / 65535.0);
    }

    protected override void ApplyRudderCommand(double v)
    {
        setFriction(2, (float)((v / 45) * -2 - 1));            
    }
    
    private void UpdateGradient(int v)
	{
        // The result is (-2 + offset + boost) × scale; for example, an offset of 0.5, a boost of
        // 0.5 and a scale of 2 send -2.
        float val1 = -2.0f;
        val1 += _gradientOffset;
        val1 += _gradientBoost;

        setGradient(v, val1 * _gradientScale);
	}

	private Dictionary<string, object> GetPreset(int v)
	{
		// The channel number is one-based, so channel 1 reads preset element 0.
		return Configuration.EngagedPreset[v - 1];			
	}

	internal override Dictionary<string, object> ExportRollData()
	{
		return GetPreset(1);			
	}
	internal override Dictionary<string, object> ExportPitchData()
	{
		return GetPreset(2);
    }
	internal override Dictionary<string, object> ExportRudderData()
	{
		return GetPreset(3);
	}

	public override void SetStateWithFlag(AutopilotPanel v, bool w)
	{
	}

    public override void OnRollModeChanged(int v)
    {
    }

    public override void OnGearChanged(int v)
    {
        // Values 2 through 6 pass through unchanged, and every other value, including 0 or 7,
        // becomes state target 1. The defaults are then re-initialised after the target is set.
        var var1 = 1;
        if (v == 2)
            var1 = 2;
        if (v == 3)
            var1 = 3;
        if (v == 4)
            var1 = 4;
        if (v == 5)
            var1 = 5;
        if (v == 6)
            var1 = 6;

        SetStateTarget(var1);
        initDefault();
    }

    public void SetChannelValue(int v, float w)
	{
        // Only channels 1 to 3 are forwarded, and any other channel number is silently ignored.
        if (v == 1)
			setFriction(1, w);
		if (v == 2)			
			setFriction(2, w);
		if (v == 3)
			setFriction(3, w);
	}

	public void SetChannelLimit(int v, float w)
	{
        // Only channels 2 and 3 are forwarded, so channel 1 and any other channel number are
        // ignored.
        if (v == 2)				
			setForceGain(2, w);
		if (v == 3)				
			setForceGain(3, w);
	}

	public void SetFriction(int v, float w)
	{
		setFriction(v, w);
	}
	public void SetForceGain(int v, float w)
	{
		setForceGain(v, w);
	}
	public void SetGradient(int v, float w)
	{
		setGradient(v, w);
	}
}
