/*
 * Holds an indicator state set from outside and hands it back through the base light's state
 * getter delegate, with each constructed instance registering itself in a shared static map keyed
 * by its remote control.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CyvoTor;
using ObdeTro;
using AircraftSystems;

namespace AircraftSystems
{
    public class RemoteIndicator : IndicatorLight
    {
        private IndicatorState currentState;
        public RemoteIndicator(string name, RemoteControlEnum control, GlobalEntityEnum entity, AnnunciatorPanel panel) : base(name, panel, EntityLookup._7SPlZISVluboo9B21owfloDCMaI(entity))
        {
            // Indexer assignment, so a second indicator built with the same control replaces the
            // first in the map.
            InstancesByControl[control] = this;
            // The getter returns the last value passed to SetIndicatorState.
            _wU1GgqnhJEeBg6iCk61RB2wuuxp = new IndicatorLight.StateGetter(GetIndicatorState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(IndicatorState state)
        {
            currentState = state;
        }

        public static Dictionary<RemoteControlEnum, RemoteIndicator> InstancesByControl = new Dictionary<RemoteControlEnum, RemoteIndicator>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IndicatorState GetIndicatorState()
        {
            return currentState;
        }
    }
}
