/*
 * Stores an indicator state that callers push in and hands it to the base indicator through a
 * getter delegate. Every constructed instance also registers itself in a shared static map keyed
 * by its control.
 */
using System; using System.Collections.Generic;

namespace Dispatch {
#pragma warning disable CS1591,CS0693,CS8981,CA1050
  public class RemoteIndicator : ColoredIndicator {
    private CyvoTor.IndicatorState state;
    public RemoteIndicator(string name, ObdeTro.RemoteControlEnum control, ObdeTro.GlobalEntityEnum entity, Categories category): base(name, category, EntityIds.FromGlobalEntity(entity)) {
      // Indexer assignment, so a later instance with the same control replaces the earlier entry
      // instead of throwing.
      Instances[control] = this;
      StateSource = new ColoredIndicator.StateGetter(GetState);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void SetIndicatorState(CyvoTor.IndicatorState newState) {state = newState;}
    public static Dictionary<ObdeTro.RemoteControlEnum,RemoteIndicator> Instances = new Dictionary<ObdeTro.RemoteControlEnum,RemoteIndicator>();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private CyvoTor.IndicatorState GetState() {return state;}
  }
}
