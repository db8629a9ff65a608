/*
 * Keeps a panel in step with an aircraft's NAV1, NAV2, ADF1 and ADF2 radios. The constructor hooks
 * each radio's Changed event to a handler that passes that radio's ID to Refresh. RefreshAll
 * instead updates beacons first and tuning second.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeldaLor;

internal partial class RadioPanel
{
	private int? _primaryBeaconIndex;

	private int? _secondaryBeaconIndex;

	private List<MapNavaidItem> _nearbyNavaids;

	private double _lastLatitude;

	private double _lastLongitude;

	private int _navaidCount;

	private double _bearing1;

	private double _bearing2;

	/// <summary>
	/// Set at construction, so it holds a real time before any update runs.
	/// </summary>
	private DateTime _lastUpdate = DateTime.Now;

	/// <summary>
	/// Starts empty, so a lookup by radio ID finds no entry until one is added.
	/// </summary>
	private Dictionary<RadioIDEnum, DateTime> _lastRadioChange = new Dictionary<RadioIDEnum, DateTime>();

	public RadioPanel(Aircraft p)
	{
		// Each subscription lets the aircraft's radio entry reach this panel through its handler.
		p.RadioInfos[RadioIDEnum.NAV1].Changed += (OnNav1Changed);
		p.RadioInfos[RadioIDEnum.NAV2].Changed += (OnNav2Changed);
		p.RadioInfos[RadioIDEnum.ADF1].Changed += (OnAdf1Changed);
		p.RadioInfos[RadioIDEnum.ADF2].Changed += (OnAdf2Changed);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshAll()
	{
		UpdateBeacons();
		UpdateTuning();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnNav1Changed()
	{
		Refresh(RadioIDEnum.NAV1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnNav2Changed()
	{
		Refresh(RadioIDEnum.NAV2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnAdf1Changed()
	{
		Refresh(RadioIDEnum.ADF1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnAdf2Changed()
	{
		Refresh(RadioIDEnum.ADF2);
	}
}
