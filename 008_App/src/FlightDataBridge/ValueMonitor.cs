/*
 * Watches an integer index and reports its changes to a McpPanelCallback. The constructor stores
 * the panel and wraps it in a ValueRelay, whose Relay method is subscribed to ValueChanged. A
 * raised change therefore reaches the relay, which dispatches with its stored panel. Update,
 * Reset, the Index setter, the event accessors and Relay each fetch a numbered delegate from
 * Module1.Invoke. Record and RecordAlternate call the panel directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal class ValueMonitor
    {
        internal int MinSamples;
        internal int MaxSamples;
        internal int SampleCount;
        internal int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._index;
            }
            // The setter does not assign _index itself, so the getter shows a new value only if
            // the delegate writes it.
            set
            {
                try
                {
                    ((ValueMonitor.IndexSetter)(Module1.Invoke.Invoke(278)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void IndexSetter(ValueMonitor instance, int value);
        private McpPanelCallback _panel;
        private double _lastValue;
        private DateTime _lastChange;
        private int _index;
        private DateTime _lastUpdate = DateTime.MinValue;
        /// <summary>
        /// NaN compares unequal to every number, itself included, so equality tests against the
        /// starting pending value are false until it is replaced.
        /// </summary>
        private double _pendingValue = double.NaN;

        /// <summary>
        /// Add and remove go through delegates, and neither accessor touches _valueChangedHandlers
        /// itself.
        /// </summary>
        internal event ValueMonitor.ValueChangedHandler ValueChanged
        {
            add
            {
                try
                {
                    ((ValueMonitor.ChangedAdder)(Module1.Invoke.Invoke(279)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
            remove
            {
                try
                {
                    ((ValueMonitor.ChangedRemover)(Module1.Invoke.Invoke(280)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void ChangedAdder(ValueMonitor instance,
            ValueMonitor.ValueChangedHandler handler);
        private delegate void ChangedRemover(ValueMonitor instance,
            ValueMonitor.ValueChangedHandler handler);
        internal delegate void ValueChangedHandler(int value);
        private ValueMonitor.ValueChangedHandler _valueChangedHandlers;
        internal ValueMonitor(McpPanelCallback panel)

        {
            // The panel passes through the relay before reaching _panel, so both hold the same
            // reference.
            ValueMonitor.ValueRelay relay = new ValueMonitor
                .ValueRelay();
            relay.Panel = panel;
            this._panel = relay.Panel;
            // This subscription runs through the add accessor, so the relay is registered the same
            // way as any outside handler.
            this.ValueChanged +=
                new ValueMonitor.ValueChangedHandler(relay.Relay);
        }

        sealed private class ValueRelay
        {
            public McpPanelCallback Panel;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ValueRelay()
            {
            }
            private delegate void RelayAction(ValueMonitor.ValueRelay instance, int value);
            /// <summary>
            /// Receives the changed int value and passes it, with the relay and its Panel, to the
            /// dispatched handler.
            /// </summary>
            internal void Relay(int value)
            {
                try
                {
                    ((ValueMonitor.ValueRelay.RelayAction)(Module1.Invoke.Invoke(283)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void UpdateAction(ValueMonitor instance);
        internal void Update()
        {
            try
            {
                ((ValueMonitor.UpdateAction)(Module1.Invoke.Invoke(281)))(this);
            }
            catch
            {
                throw;
            }
        }

        private delegate void ResetAction(ValueMonitor instance);
        /// <summary>
        /// Private, with its work done by delegate 282 on this instance.
        /// </summary>
        private void Reset()

        {
            try
            {
                ((ValueMonitor.ResetAction)(Module1.Invoke.Invoke(282)))(this);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Record(double speed)
        {
            // Passes the speed straight to the panel's speed bug, with no range check or
            // conversion in this method.
            this._panel
                .SetSpeedBug(speed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RecordAlternate(double altitude)
        {
            // Same path as Record, but it sets the panel's altitude bug instead.
            this._panel
                .SetAltitudeBug(altitude);
        }
    }
}
