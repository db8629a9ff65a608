/*
 * Builds the alarms for one of two engines and connects their activation to handlers that record
 * which start fault is being simulated. The constructor flag picks the engine: true gives index 0
 * and the label "Engine 1", false gives index 1 and "Engine 2". Start-fault alarms are created
 * only when the simulator config enables them, and each one's Active handler overwrites
 * _StartFault with its own fault kind, so the most recently activated one decides the fault. The
 * failure and oil filter alarms are always created and kept in fields.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal partial class Engine2
    {
        private bool _Starter;
        private DateTime _LastProcessed;
        private double _N1;
        private bool _Enabled;
        private bool _Running;
        private double[,] _Table;
        private DateTime _StarterStart;
        private EngineSimulation _Simulation;
        #region constants
        /// <summary>
        /// The float literal 27f widens to exactly 27.0 in this double constant.
        /// </summary>
        private const double _EGT_Ambient = 27f;

        #endregion

        private int _EngineIndex;
        private bool _Shutdown;
        internal EngineAlarm failureAlarm;
        internal EngineAlarm oilFilterAlarm;
        private double _FuelFlow;

        public Engine2(bool t)
        {
            _StarterStart = DateTime.MinValue;

            // The index is zero-based while the label in sfi is one-based, so engine 1 has index
            // 0.
            _EngineIndex = t ? 0 : 1;
            var sfi = "Engine " + (t ? 1 : 2);
            // These five alarms are held only in locals, not in fields.
            if (SimulatorConfig.ConfigOptions.StartFaultAlarms)
            {
                var hotstart = new EngineAlarm(sfi + " hot start", null, new AlarmCodeSet(new short[] { 80 }), "Engine hot start", "Hot start", $"{sfi}", new Sequencing[] { }); hotstart.Active += Hotstart_Activate; hotstart.Clear += Hotstart_Reset;
                var whotstart = new EngineAlarm(sfi + " hot start high FF", null, new AlarmCodeSet(new short[] { 80 }), "Engine hot start high FF", "Hot start high FF", $"{sfi}", new Sequencing[] { }); whotstart.Active += Hotstart_ActivateFF; whotstart.Clear += HotstartFF_Reset;
                var hungstart = new EngineAlarm(sfi + " hung start", null, new AlarmCodeSet(new short[] { 80 }), "Engine hung start", "Hung start", $"{sfi}", new Sequencing[] { }); hungstart.Active += Hungstart_Activate; hungstart.Clear += Hungstart_Reset;
                var noN1 = new EngineAlarm(sfi + " no N1", null, new AlarmCodeSet(new short[] { 80 }), "No N1 rotation", "No N1 rotation", $"{sfi}", new Sequencing[] { }); noN1.Active += NoN1_Activate; noN1.Clear += NoN1_Reset;
                var noignition = new EngineAlarm(sfi + " no ignition", null, new AlarmCodeSet(new short[] { 80 }), "No ignition", "No ignition", $"{sfi}", new Sequencing[] { }); noignition.Active += NoIgnition_Activate; noignition.Clear += NoIgnition_Reset;
            }

            this.failureAlarm = new EngineAlarm(sfi + " failure", null, new AlarmCodeSet(new short[] { 70 }), $"{sfi} has failed.", "Engine failure", $"{sfi}", new Sequencing[] { });
            this.failureAlarm.Active += this.OnFailure;
            // OnFailure is subscribed to both Active and Clear, so it runs both when the failure
            // alarm is raised and when it is cleared.
            this.failureAlarm.Clear += this.OnFailure;
            // Only activation, not clearing, triggers a refresh of the pilot input bridge.
            this.failureAlarm.Active += () => PilotInputBridge.Instance.Refresh();

            this.oilFilterAlarm = new EngineAlarm(sfi + " oil filter", null, new AlarmCodeSet(new short[] { 70 }), $"{sfi} scavenge oil filter is clogged.", "Scanvenge oil filter clogged", $"{sfi}", new Sequencing[] { });
        }

        /// <summary>
        /// IsPrimed reports the _Starter flag directly.
        /// </summary>
        public bool IsPrimed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Starter;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Hotstart_Activate()
        {
            // Each Activate handler below only assigns its fault kind to _StartFault.
            this._StartFault = BridgeCallA.StartFault.Hotstart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Hotstart_ActivateFF()
        {
            this._StartFault = BridgeCallA.StartFault.HotstartFF;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Hungstart_Activate()
        {
            this._StartFault = BridgeCallA.StartFault.HungStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoN1_Activate()
        {
            this._StartFault = BridgeCallA.StartFault.NoN1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoIgnition_Activate()
        {
            this._StartFault = BridgeCallA.StartFault.NoIgnition;
        }
    }
}
