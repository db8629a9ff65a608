/*
 * Holds a lamp state that outside code sets through SetState. Each instance registers itself in a
 * static map keyed by its remote control value, and hands the base class a getter delegate that
 * returns the stored state.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows.Forms;
using CyvoTor;
using AlteLin;

public class RemoteIndicator : IndicatorLamp
{public static Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator> instances = new Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator>();
/// <summary>
/// Holds the enum's default value until SetState is first called.
/// </summary>
private CyvoTor.IndicatorState currentState;
public RemoteIndicator(string name, ObdeTro.RemoteControlEnum control, ObdeTro.GlobalEntityEnum entity,  AirframeBase airframe) :
	base(name,airframe,EntityResolver.ToEntityId(entity))
{
	// The indexer overwrites, so a later indicator built with the same control replaces the
	// earlier entry instead of throwing.
	instances[control] = this;

	// Binds the inherited getter to GetState so that reads return whatever SetState last stored.
	stateGetter = new IndicatorLamp.IndicatorStateGetter(GetState);
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void SetState(CyvoTor.IndicatorState state)
{
    currentState = state;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private CyvoTor.IndicatorState GetState()
{
    return currentState;
}
}
