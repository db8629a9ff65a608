/*
 * Holds the navigation-mode state for one leg, built from the panel's default sizes, and plugs
 * into the NavLegBase time step and mode query through its Advance and GetNavMode overrides. Most
 * members do no work themselves. Each one fetches a delegate from Module1.Invoke by a fixed
 * number, casts it to the matching private delegate type and calls it with this instance, so the
 * real behaviour is not in these bodies. A few accessors skip that path and read or write their
 * backing field directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal class NavigationIndicator : NavLegBase
    {
        /// <summary>
        /// Label and _sizes are set before Initialize runs, so the initializer reached through the
        /// delegate already finds them in place.
        /// </summary>
        internal NavigationIndicator(McpPanelCallback panel)

            : base(panel)
        {
            this.Label = "";
            this._sizes = panel.SystemStatus.GetDefaultSizes();
            this.Initialize();

        }
        /// <summary>
        /// The instance is an explicit first parameter because the delegate fetched from
        /// Module1.Invoke is not bound to this object.
        /// </summary>
        private delegate IFloatRegister NavStateGetter(NavigationIndicator instance);
        public IFloatRegister ActiveStateProvider
        {
            get
            {
                try
                {
                    // The cast throws InvalidCastException if the object returned for this number
                    // is not a NavStateGetter.
                    return ((NavigationIndicator.NavStateGetter)(Module1.Invoke.Invoke(261)))(this);
                }
                catch
                {
                    // A bare throw rethrows the same exception with its stack trace kept, so
                    // callers see exactly what the delegate raised.
                    throw;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter stores straight into _activeState, while the getter goes through the
                // delegate, so a read need not return the value last written.
                this._activeState = value;
            }
        }
        internal delegate void RefreshHandler();

        private delegate void NavModeSetter(NavigationIndicator instance, ObdeTro.NavModeEnum value);
        private delegate byte ModeCodeGetter(NavigationIndicator instance);
        private delegate bool IsAvailableQuery(NavigationIndicator instance);
        private delegate bool IsReadyQuery(NavigationIndicator instance);
        private delegate void RefreshAction(NavigationIndicator instance);
        private delegate void InitializeAction(NavigationIndicator instance);
        private delegate double ScaleFunction(NavigationIndicator instance, double value);
        private delegate void DurationSetter(NavigationIndicator instance, TimeSpan elapsed);
        /// <summary>
        /// Reads return _navMode directly. Writes go through the delegate, and the setter never
        /// assigns _navMode itself.
        /// </summary>
        internal ObdeTro.NavModeEnum NavMode2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._navMode;
            }
            set
            {
                try
                {
                    ((NavigationIndicator.NavModeSetter)(Module1.Invoke.Invoke(262)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }
        internal bool IsActive2;
        private ObdeTro.NavModeEnum _navMode;
        internal byte ModeCode
        {
            get
            {
                try
                {
                    return ((NavigationIndicator.ModeCodeGetter)(Module1.Invoke.Invoke(263)))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
        internal bool IsOperational;
        private float[] _sizes;
        internal bool IsAvailable()
        {
            try
            {
                return ((NavigationIndicator.IsAvailableQuery)(Module1.Invoke.Invoke(264)))(this);
            }
            catch
            {
                throw;
            }
        }
        internal bool IsDirty;
        internal bool IsReady()
        {
            try
            {
                return ((NavigationIndicator.IsReadyQuery)(Module1.Invoke.Invoke(265)))(this);
            }
            catch
            {
                throw;
            }
        }
        internal NavigationIndicator.RefreshHandler RefreshCallback;
        private float _currentValue;
        /// <summary>
        /// Field initializers run before the constructor body, so DefaultSizes is always {95, 95}
        /// here. It is separate from _sizes, which comes from the panel.
        /// </summary>
        internal float[] DefaultSizes = new float[] { 95f, 95f };
        private float _targetValue;
        private bool _changed;
        private IFloatRegister _activeState;
        private DateTime _lastUpdate = DateTime.MinValue;
        internal void Refresh()
        {
            try
            {
                ((NavigationIndicator.RefreshAction)(Module1.Invoke.Invoke(266)))(this);
            }
            catch
            {
                throw;
            }
        }
        private void Initialize()
        {
            try
            {
                ((NavigationIndicator.InitializeAction)(Module1.Invoke.Invoke(267)))(this);
            }
            catch
            {
                throw;
            }
        }
        public double Scale(double value)
        {
            try
            {
                return ((NavigationIndicator.ScaleFunction)(Module1.Invoke.Invoke(268)))(this, value);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Base-class time step. The elapsed span is handed unchanged, together with this instance,
        /// to the delegate behind the call.
        /// </summary>
        internal override void Advance(TimeSpan elapsed)
        {
            try
            {
                ((NavigationIndicator.DurationSetter)(Module1.Invoke.Invoke(269)))(this, elapsed);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns NavMode2 through its plain getter, so callers on NavLegBase see the current
        /// _navMode without a delegate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return this.NavMode2;
        }
    }
}
