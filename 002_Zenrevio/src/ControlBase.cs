/*
 * Abstract base for a trim control that stores a trim value, a degree range, and smoothing and
 * deadband settings, and leaves ApplyValue to subclasses to send a value out. The constructor
 * subscribes OnRefresh to refreshAction, so invoking that delegate re-applies the stored trim
 * value. Writes to TrimValue go through SetTrimValue, while reads return the field directly.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;
using AlteLin;

internal abstract partial class ControlBase : Element
{
    private string name;

    private readonly Element owner;

    private MultiStateSwitch trimPosition;

    private NetworkElement actuatorFault;

    /// <summary>
    /// These default to 1.0; RudderTrim sets 0.58 here and 0.83 for the deadband.
    /// </summary>
    private double smoothingFactor = 1.0;

    private double deadbandLimit = 1.0;

    internal Action refreshAction;

    /// <summary>
    /// The range bounds come from the constructor's last two arguments; RudderTrim passes -18 and
    /// 18.
    /// </summary>
    internal int minDegrees;

    internal int maxDegrees;

    private double trimValue;

    public abstract void ApplyValue(double value);
    
    public MultiStateSwitch TrimPosition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return trimPosition;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected set
        {
            trimPosition = value;
        }
    }

    public NetworkElement ActuatorFault
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
        {
            return actuatorFault;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected set
        {
            actuatorFault = value;
        }
    }

    internal double SmoothingFactor
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
        {
            return smoothingFactor;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
            smoothingFactor = value;
        }
    }

    internal double DeadbandLimit
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
        {
            return deadbandLimit;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
            deadbandLimit = value;
        }
    }

	[DisplayText]
	public double TrimCommand { get; set; }

	[DisplayText]
	public double TrimValue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return trimValue;
		}
		set
		{
			SetTrimValue(value);
		}
	}

	internal bool IsTrimActive { get; set; }

	public bool IsOwnerEnabled
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return owner.IsEnabled();
		}
	}

	public ControlBase(string v, Element w, int x, int y)
		: base(v)
	{
        name = v;
		owner = w;
		minDegrees = x;
		maxDegrees = y;
		// The += allows other handlers to share the delegate, and each invocation calls
		// ApplyValue(trimValue).
		refreshAction += OnRefresh;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnRefresh()
	{
		// Sends the stored trim value, not TrimCommand.
		ApplyValue(trimValue);
	}
}
