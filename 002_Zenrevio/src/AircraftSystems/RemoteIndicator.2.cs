/*
 * Holds an indicator state set from outside and hands it to the Annunciator base through a
 * state-source delegate, registering each instance in a shared table keyed by its remote control
 * value.
 */
using CyvoTor;
using System.Collections.Generic;

namespace AircraftSystems
{
    public class RemoteIndicator : Annunciator
    {
        private CyvoTor.IndicatorState indicatorState;

        public RemoteIndicator(string name, ObdeTro.RemoteControlEnum remoteControl, ObdeTro.GlobalEntityEnum entity, ControlGroup group) : base(name, group, EntityLookup.GetEntity(entity))
        {
            // The indexer replaces any earlier indicator registered under the same remote control
            // instead of throwing.
            RemoteInstances[remoteControl] = this;
            StateSource = new Annunciator.IndicatorStateSource(GetIndicatorState);
        }

        public void SetIndicatorState(CyvoTor.IndicatorState state)
        {
            // Only stores the value, which GetIndicatorState returns through StateSource.
            indicatorState = state;
        }

        public static Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator> RemoteInstances = new Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator>();

        private CyvoTor.IndicatorState GetIndicatorState()
        {
            return indicatorState;
        }

    }
}
