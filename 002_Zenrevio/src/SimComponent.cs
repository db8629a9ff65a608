/*
 * Models a two-state press control: Press and Release set the active flag and, when the owner is
 * not bound, push 1.0 or 0.0 through FlushBuffers to the parent and raise Activated or
 * Deactivated. PushSwitch adds a two-state switch and an optional indicator lamp whose state is
 * read back from that flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using BeldaLor;
using CyvoTor;
using AlteLin;
using Element = AlteLin.Element;

public class SimComponent : Element, IControl
{
	private AudioElement
		owner;

	private bool active;

	private Action activatedHandlers;

	private Action deactivatedHandlers;

	protected Element
		parent;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	public bool IsActive()
	{
		return active;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	private void SetActive(bool value)
	{
		active = value;
	}

	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public SimComponent() : this (null, null)
	{}

	/// <summary>
	/// Either reference may be null, as the parameterless constructor passes; an owner must be set
	/// before Press or Release, which read owner.IsBound, and FlushBuffers needs a parent.
	/// </summary>
	public SimComponent (AudioElement ownerElement, Element parentElement)
	{
		owner = ownerElement;
		parent = parentElement;
	}

	public event Action Activated
	{
		add
		{
			// Handlers are chained into one multicast delegate that is null while none are
			// attached, hence the null checks before raising.
			activatedHandlers = ( Action ) Delegate.Combine (activatedHandlers, value);
		}
		remove
		{
			activatedHandlers = ( Action ) Delegate.Remove (activatedHandlers, value);
		}
	}

	public event Action Deactivated
	{
		add
		{
			deactivatedHandlers = ( Action ) Delegate.Combine (deactivatedHandlers, value);
		}
		remove
		{
			deactivatedHandlers = ( Action ) Delegate.Remove (deactivatedHandlers, value);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	public void SetOwner (AudioElement ownerElement)
	{
		owner = ownerElement;
	}

	public void Press()
	{
		SetActive (true);

		if ( ! owner.IsBound)
		{
			FlushBuffers ( 1.0 );

			if (activatedHandlers != null)
			{
				activatedHandlers ( );
			}
		}
	}

	public void Release()
	{
		SetActive (false);

		if ( ! owner.IsBound)
		{
			FlushBuffers ( 0.0 );

			if (deactivatedHandlers != null)
			{
				deactivatedHandlers ( );
			}
		}
	}

	public override void FlushBuffers(double value)
	{
		if (BindingHelper.IsBoundTo(owner, BindingKind.Hardware))
		{
			// With the owner hardware-bound, a value matching the current state forwards nothing
			// (active true with 1.0, or false with 0.0); otherwise active becomes true only for
			// exactly 1.0, so 0.5 sets it false yet is still forwarded.
			if (((active == true ) && ( value == 1.0 )) || ((active == false ) && ( value == 0.0 )))
			{
			}
			else
			{
				active = (value == 1.0);
				parent.FlushBuffers (value);
			}
		}
		else
		{
			parent.FlushBuffers (value);
		}
	}
}

public class PushSwitch : SimComponent
{
	/// <summary>
	/// Passes a null indicator id, so only the switch is created; the element and parent arguments
	/// swap places between the two constructors.
	/// </summary>
	public PushSwitch (string name, GlobalEntityId switchId, AudioElement element, Element parentElement, ElementCategory category = null) : this (name, switchId, null, parentElement, element, category)
	{}

	public PushSwitch (string name, GlobalEntityId switchId, GlobalEntityId indicatorId, Element parentElement, AudioElement element, ElementCategory category = null) : base (element, parentElement)
	{
		if (switchId != null)
		{
			new MultiStateSwitch (name + " switch",
			                      switchId,
			                      category ?? ElementCategory.Default,
			                      new MultiStateSwitch.StateChangedHandler (OnStateChanged),
			                      new String[]{ "Normal", "Pushed" } );
		}

		if (indicatorId != null)
		{
			new IndicatorLamp (name + " indicator",
			                   indicatorId,
			                   category ?? ElementCategory.Default,
			                   new IndicatorLamp.IndicatorStateGetter (GetIndicatorState) );
		}
	}

	private void OnStateChanged (int newState, int oldState)
	{
	}

	/// <summary>
	/// Unknown while bound, otherwise the flag set by Press and Release.
	/// </summary>
	private IndicatorState GetIndicatorState()
	{
		if (IsBound)
		{
			return IndicatorState.Unknown;
		}
		else
		{
			return IsActive() ? IndicatorState.FullOn : IndicatorState.FullOff;
		}
	}
}
