/*
 * Builds matched captain and first-officer lever controls, each reading an analog input in the 0
 * to 1024 range with an optional Off/On switch, and registers the same named positions on both
 * levers. CaptainValue reads the captain input directly. The three flags, ApplyValue and
 * OutputValue each look up a handler by numeric key through Module1.Invoke.Invoke, cast it to a
 * private delegate type and call it with this instance.
 */
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Windows.Forms;
using AlteLin;

internal class PilotControls
{
	/// <summary>
	/// Set from withCenterPosition; when false, no "Center" position is registered on either lever.
	/// </summary>
	private bool hasCenterPosition;

	private LeverControl captainLever;

	private LeverControl firstOfficerLever;

	private MultiStateSwitch captainSwitch;

	private MultiStateSwitch firstOfficerSwitch;

	private AnalogValueElement captainInput;

	private AnalogValueElement firstOfficerInput;

	/// <summary>
	/// Top lever position; centerPosition is half of it. Field initializers run before the
	/// constructor body, so both values are in place when the positions are registered.
	/// </summary>
	private double maxPosition = 1024.0;

	private double centerPosition = 512.0;

	/// <summary>
	/// Reports only the captain side, as the current value of the captain lever's analog input; the
	/// first officer's input is not read here.
	/// </summary>
	public int CaptainValue
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return captainLever.Input.GetCurrentValue();
		}
	}

	/// <summary>
	/// Each delegate type below matches one fetched handler and takes the PilotControls instance as
	/// its first argument.
	/// </summary>
	private delegate bool StateFlag1Getter(PilotControls controls);

	private delegate bool StateFlag2Getter(PilotControls controls);

	private delegate bool StateFlag3Getter(PilotControls controls);

	private delegate void ApplyValueHandler(PilotControls controls, double value);

	private delegate double OutputValueGetter(PilotControls controls);

	public PilotControls(string name, string lowLabel, string highLabel, ObdeTro.GlobalEntityEnum captainEntity, ObdeTro.GlobalEntityEnum firstOfficerEntity, ObdeTro.GlobalEntityEnum? captainSwitchEntity, ObdeTro.GlobalEntityEnum? firstOfficerSwitchEntity, bool withCenterPosition = true)
	{
		this.hasCenterPosition = withCenterPosition;
		// Both inputs span 0.0 to 1024.0, the same span as maxPosition.
		this.captainInput = new AnalogValueElement(name + " captain input", ElementCategory.None, EntityResolver.ToEntityId(captainEntity), 0.0, 1024.0, true, true, null, null);
		this.firstOfficerInput = new AnalogValueElement(name + " F/O input", ElementCategory.None, EntityResolver.ToEntityId(firstOfficerEntity), 0.0, 1024.0, true, true, null, null);
		// A null switch entity leaves the switch null, and the lever is then built with no switch.
		this.captainSwitch = ((captainSwitchEntity != null) ? new MultiStateSwitch(name + " captain switch input", EntityResolver.ToEntityId(captainSwitchEntity.GetValueOrDefault()), ElementCategory.None, new string[]
		{
			"Off",
			"On"
		}) : null);
		this.firstOfficerSwitch = ((firstOfficerSwitchEntity != null) ? new MultiStateSwitch(name + " F/O switch input", EntityResolver.ToEntityId(firstOfficerSwitchEntity.GetValueOrDefault()), ElementCategory.None, new string[]
		{
			"Off",
			"On"
		}) : null);
		this.captainLever = new LeverControl(name + " captain", ElementCategory.None, this.captainInput, null, this.captainSwitch);
		this.firstOfficerLever = new LeverControl(name + " F/O", ElementCategory.None, this.firstOfficerInput, null, this.firstOfficerSwitch);
		// Positions are registered in ascending order: low label at 0, an optional "Center" at 512
		// marked pending, and the high label at 1024.
		this.captainLever.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = lowLabel,
			position = 0
		});
		if (withCenterPosition)
		{
			this.captainLever.RegisterUpdate(new LeverControl.LeverUpdate
			{
				driverName = "Center",
				position = (int)this.centerPosition,
				isPending = true
			});
		}
		this.captainLever.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = highLabel,
			position = (int)this.maxPosition
		});
		// Same positions as the captain lever, so both sides share labels and values.
		this.firstOfficerLever.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = lowLabel,
			position = 0
		});
		if (withCenterPosition)
		{
			this.firstOfficerLever.RegisterUpdate(new LeverControl.LeverUpdate
			{
				driverName = "Center",
				position = (int)this.centerPosition,
				isPending = true
			});
		}
		this.firstOfficerLever.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = highLabel,
			position = (int)this.maxPosition
		});
	}

	public bool StateFlag1
	{
		get
		{
			// Resolves the handler stored under key 1017, casts it and calls it with this
			// instance; every read of the property repeats the lookup.
			PilotControls.StateFlag1Getter getter = (PilotControls.StateFlag1Getter)Module1.Invoke.Invoke(1017);
			return getter(this);
		}
	}

	public bool StateFlag2
	{
		get
		{
			// Same pattern as StateFlag1, using key 1018.
			PilotControls.StateFlag2Getter getter = (PilotControls.StateFlag2Getter)Module1.Invoke.Invoke(1018);
			return getter(this);
		}
	}

	public bool StateFlag3
	{
		get
		{
			PilotControls.StateFlag3Getter getter = (PilotControls.StateFlag3Getter)Module1.Invoke.Invoke(1019);
			return getter(this);
		}
	}

	/// <summary>
	/// Passes value unchanged to the handler under key 1020 together with this instance; no range
	/// check is made here.
	/// </summary>
	public void ApplyValue(double value)
	{
		PilotControls.ApplyValueHandler handler = (PilotControls.ApplyValueHandler)Module1.Invoke.Invoke(1020);
		handler(this, value);
	}

	public double OutputValue
	{
		get
		{
			// Returns whatever the handler under key 1021 computes for this instance.
			PilotControls.OutputValueGetter getter = (PilotControls.OutputValueGetter)Module1.Invoke.Invoke(1021);
			return getter(this);
		}
	}
}
