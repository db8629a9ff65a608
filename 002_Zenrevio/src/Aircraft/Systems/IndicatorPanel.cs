/*
 * Each panel stores an indicator state and lets the base class read it: the constructor records
 * the panel in a shared static map and points StateGetter at that state, which SetIndicatorState
 * overwrites.
 */
using Aircraft_Systems;
using CyvoTor;
using ObdeTro;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    public class IndicatorPanel : DisarmSwitch
    {
        #region public accessible

        /// <summary>
        /// Keyed by the constructor's o argument; a later panel with the same key replaces the
        /// earlier entry.
        /// </summary>
        public static Dictionary<RemoteControlEnum, IndicatorPanel> PanelsByControl = new Dictionary<RemoteControlEnum, IndicatorPanel>();

        #endregion public accessible

        public IndicatorPanel(string n, RemoteControlEnum o, GlobalEntityEnum p, ControlGroups q)
            : base(n, q, EntityLookup.Resolve(p))
        {
            PanelsByControl[o] = this;
            // Until SetIndicatorState is called, the getter returns IndicatorState's default
            // value.
            StateGetter = InternalGet;
        }

        #region private accessible
        IndicatorState _state;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IndicatorState InternalGet()
        {
            return (_state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(IndicatorState n)
        {
            _state = n;
        }
        #endregion private accessible


    }
}
