/*
 * Holds an element's state: references to a parent element, two multi-state switches, an aircraft
 * and input and output network elements, plus several timestamps, a pending flag, a numeric value
 * and two flags that outside code can read through display-tagged properties.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;
using AlteLin;

internal class ComponentBridge : Element
{
	private const int ThresholdValue = 725;

	private int position;

	private Element parentElement;

	private MultiStateSwitch primarySwitch;

	private Aircraft aircraft;

	private bool initialized;

	/// <summary>
	/// Unlike the other timestamps, this one is public, so any code can assign it directly.
	/// </summary>
	public DateTime LastActivation;

	private DateTime lastChange;

	private GlobalEntityEnum entity;

	private bool pending;

	private DateTime pendingSince;

	private double currentValue;

	private MultiStateSwitch secondarySwitch;

	internal NetworkElement inputElement;

	internal NetworkElement outputElement;

	private DateTime lastUpdate;

	private bool isSelected;

	private bool isLatched;

	/// <summary>
	/// Outside code can only read this flag; only this class can change it, through the private
	/// setter.
	/// </summary>
	[DisplayText]
	public bool IsSelected
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isSelected;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			isSelected = value;
		}
	}

	[DisplayText]
	public bool IsLatched
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isLatched;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			isLatched = value;
		}
	}
}
