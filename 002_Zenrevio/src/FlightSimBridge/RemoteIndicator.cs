/*
 * Holds an indicator state set from outside and hands it to the base class through StateGetter;
 * each instance registers itself in a static map by its remote-control key.
 */
using System.Collections.Generic;
using CyvoTor;
using ObdeTro;

namespace FlightSimBridge
{
	public class RemoteIndicator : IndicatorBase
	{
		public RemoteIndicator(string n, ObdeTro.RemoteControlEnum o, ObdeTro.GlobalEntityEnum p, Availability q)
			: base(n, q, EntityLookup.Resolve(p))
		{
			// A later instance built with the same key replaces the earlier one in the map.
			Instances[o] = this;

			StateGetter = GetState;
		}
		CyvoTor.IndicatorState currentState;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetState(CyvoTor.IndicatorState n)
		{
			currentState = n;
		}

		public static Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator> Instances = new Dictionary<ObdeTro.RemoteControlEnum, RemoteIndicator>();
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CyvoTor.IndicatorState GetState()
		{
			return currentState;
		}
	}
}
