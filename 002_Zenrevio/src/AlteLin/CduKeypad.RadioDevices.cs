/*
 * Defines the trim/door, NAV, ADF, RMP and audio selector devices that CduKeypad drives. Each one
 * is a CduDeviceBase built on a CduPortDevice and a DeviceId. Each constructor fills the
 * base-class tables (pinsByEntity, entityPorts, selcalEntitiesByPort, fireEntitiesByPort,
 * encoderPorts), which link simulator entities to port numbers and positions. The NAV, ADF and RMP
 * tables are written for unit 1 and retargeted through ReplaceEntityPrefix only after every table
 * is assigned. The behaviour members get a delegate from Module1.Invoke.Invoke using a fixed
 * numeric id, cast it to a private delegate type and call it with the instance as the first
 * argument.
 */
using System;
using System.Collections.Generic;

namespace AlteLin
{
    internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
    {
        private partial class PollState : CduKeypad.CduDeviceBase
        {
            /// <summary>
            /// The DeviceId is fixed at Device_13, whatever port is passed. The constructor only
            /// fills lookup tables and does no I/O.
            /// </summary>
            public PollState(CduKeypad.CduPortDevice port) : base(port, CduKeypad.DeviceId.Device_13)
            {
                // Each table is built in a local and then assigned whole, so the base field is
                // never seen half filled.
                CduKeypad.PollState pinsTarget = this;
                System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortBinding[]> pins = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortBinding[]>();
                // Slot 0 of each binding array is left null. Slots 1 and 2 bind Port1_In positions
                // 4 and 5 for rudder trim, and 1 and 0 for aileron trim (note the reversed order).
                pins.Add(ObdeTro.GlobalEntityEnum.S_RUDDER_TRIM, new CduKeypad.PortBinding[]{null, new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 4), new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 5)});
                pins.Add(ObdeTro.GlobalEntityEnum.S_AILERON_TRIM, new CduKeypad.PortBinding[]{null, new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 1), new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 0)});
                pinsTarget.pinsByEntity = pins;
                // The port is cast from the raw number 97, so it need not match a named PortId
                // member.
                this.entityPorts = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortId>() {{ObdeTro.GlobalEntityEnum.A_MIP_PANEL, (CduKeypad.PortId) 97}};
                CduKeypad.PollState selcalTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> selcals = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // Port 16 lists two entities in order: lock-fail first, auto-unlock second.
                selcals.Add((CduKeypad.PortId) 16, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_DOOR_LOCK_FAIL), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_DOOR_AUTO_UNLOCK)});
                selcalTarget.selcalEntitiesByPort = selcals;
            }
            /// <summary>
            /// Passes the entity and value unchanged to the handler with id 4835. The bare rethrow
            /// passes any exception on with its original stack trace, so callers see the handler's
            /// failure directly.
            /// </summary>
            public override void ApplyEntityValue(BeldaLor.GlobalEntityId entity, double value)
            {
                try {
                    ((CduKeypad.PollState.ApplyHandler) Module1.Invoke.Invoke(4835))(this, entity, value);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Returns a constant, so every instance reports the same name whatever port it is on.
            /// </summary>
            public override string DeviceName {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return "Trim/Door";
                }
            }
            /// <summary>
            /// The instance is passed explicitly as self because the handler is not an instance
            /// method of this class.
            /// </summary>
            private delegate void ApplyHandler(CduKeypad.PollState self, BeldaLor.GlobalEntityId entity, double value);
        }

        /// <summary>
        /// A NAV radio unit. It is named by a string that picks both its frequency entities and the
        /// prefix its tables are retargeted to.
        /// </summary>
        private class NavRadioDevice : CduKeypad.CduDeviceBase
        {
            /// <summary>
            /// Stores the constructor name unchanged and returns it as DeviceName.
            /// </summary>
            private string navId;
            /// <summary>
            /// Holds N_FREQ_NAV1 or N_FREQ_NAV2, chosen once in the constructor.
            /// </summary>
            private ObdeTro.GlobalEntityEnum activeFreqEntity;
            private ObdeTro.GlobalEntityEnum standbyFreqEntity;
            public NavRadioDevice(CduKeypad.CduPortDevice port, string name, CduKeypad.DeviceId deviceId) : base(port, deviceId)
            {
                this.navId = name;
                // Inner encoder goes on port 48 and outer on port 49. Each instance gets its own
                // new dictionary, so retargeting one unit leaves the others unchanged.
                this.encoderPorts = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortId>() {{ObdeTro.GlobalEntityEnum.E_RADIO_NAV1_INNER, (CduKeypad.PortId) 48}, {ObdeTro.GlobalEntityEnum.E_RADIO_NAV1_OUTER, (CduKeypad.PortId) 49}};
                CduKeypad.NavRadioDevice fireTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> fires = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // Eight slots on port 0: slot 0 is the TFC switch, slot 7 the test switch, and
                // slots 1 to 6 are empty (null).
                fires.Add((CduKeypad.PortId) 0, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_NAV1_TFC), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RADIO_NAV1_TEST)});
                fireTarget.fireEntitiesByPort = fires;
                // This is an exact, case-sensitive comparison. Any other name, including "nav1",
                // "NAV3" or null, takes the NAV2 frequency entities.
                if (string.Equals(name, "NAV1")) {
                    this.activeFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_NAV1;
                    this.standbyFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_STANDBY_NAV1;
                }
                else {
                    this.activeFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_NAV2;
                    this.standbyFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_STANDBY_NAV2;
                }
                // Runs last, after every NAV1-keyed table is assigned. It is skipped for "NAV1".
                // For "NAV2" it is called as ReplaceEntityPrefix("NAV1", "NAV2"). The frequency
                // fields are set directly above and are not derived from this call.
                if (!string.Equals(name, "NAV1")) {
                    this.ReplaceEntityPrefix("NAV1", name);
                }
            }
            public override string DeviceName {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.navId;
                }
            }
            /// <summary>
            /// Forwards the power flag and value to handler 4836 and rethrows any failure
            /// unchanged.
            /// </summary>
            private void SetPower(bool powered, int value)
            {
                try {
                    ((CduKeypad.NavRadioDevice.SetPowerHandler) Module1.Invoke.Invoke(4836))(this, powered, value);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Forwards each entity update to handler 4837. The instance is passed so the handler
            /// can use the frequency fields chosen in the constructor.
            /// </summary>
            public override void ApplyEntityValue(BeldaLor.GlobalEntityId entity, double value)
            {
                try {
                    ((CduKeypad.NavRadioDevice.ApplyEntityHandler) Module1.Invoke.Invoke(4837))(this, entity, value);
                }
                catch {
                    throw ;
                }
            }
            private delegate void SetPowerHandler(CduKeypad.NavRadioDevice self, bool powered, int value);

            private delegate void ApplyEntityHandler(CduKeypad.NavRadioDevice self, BeldaLor.GlobalEntityId entity, double value);
        }
        /// <summary>
        /// An ADF unit laid out like NavRadioDevice, with added mode pins and a port 16 list.
        /// </summary>
        private class AdfRadioDevice : CduKeypad.CduDeviceBase
        {
            private string adfId;
            private ObdeTro.GlobalEntityEnum activeFreqEntity;
            private ObdeTro.GlobalEntityEnum standbyFreqEntity;
            public AdfRadioDevice(CduKeypad.CduPortDevice port, string name, CduKeypad.DeviceId deviceId) : base(port, deviceId)
            {
                this.adfId = name;
                // Uses the same port numbers, 48 and 49, as the NAV encoders. The tables belong to
                // each device, so they do not clash.
                this.encoderPorts = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortId>() {{ObdeTro.GlobalEntityEnum.E_RADIO_ADF1_INNER, (CduKeypad.PortId) 48}, {ObdeTro.GlobalEntityEnum.E_RADIO_ADF1_OUTER, (CduKeypad.PortId) 49}};
                CduKeypad.AdfRadioDevice fireTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> fires = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // Five slots on port 0: slot 0 is the TFC switch, slot 4 the tone switch, and
                // slots 1 to 3 are null.
                fires.Add((CduKeypad.PortId) 0, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_ADF1_TFC), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), default(System.Nullable<ObdeTro.GlobalEntityEnum>), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RADIO_ADF1_TONE)});
                fireTarget.fireEntitiesByPort = fires;
                CduKeypad.AdfRadioDevice pinsTarget = this;
                System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortBinding[]> pins = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortBinding[]>();
                // Like the trim pins, slot 0 is null and slots 1 and 2 bind Port1_In positions 6
                // and 7.
                pins.Add(ObdeTro.GlobalEntityEnum.S_RADIO_ADF1_MODE, new CduKeypad.PortBinding[]{null, new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 6), new CduKeypad.PortBinding(CduKeypad.PortId.Port1_In, 7)});
                pinsTarget.pinsByEntity = pins;
                CduKeypad.AdfRadioDevice selcalTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> selcals = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // Port 16 lists the ADF indicator first and the ANT indicator second.
                selcals.Add((CduKeypad.PortId) 16, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RADIO_ADF1_ADF), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RADIO_ADF1_ANT)});
                selcalTarget.selcalEntitiesByPort = selcals;
                // This is an exact match as well. Any name other than "ADF1" selects the ADF2
                // frequency entities.
                if (string.Equals(name, "ADF1")) {
                    this.activeFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_ADF1;
                    this.standbyFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_STANDBY_ADF1;
                }
                else {
                    this.activeFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_ADF2;
                    this.standbyFreqEntity = ObdeTro.GlobalEntityEnum.N_FREQ_STANDBY_ADF2;
                }
                // Called only after fires, pins and port 16 tables all exist, so it runs against
                // the complete ADF1 set.
                if (!string.Equals(name, "ADF1")) {
                    this.ReplaceEntityPrefix("ADF1", name);
                }
            }
            public override string DeviceName {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.adfId;
                }
            }
            /// <summary>
            /// Forwards to handler 4838 with the same signature as the NAV version.
            /// </summary>
            private void SetPower(bool powered, int value)
            {
                try {
                    ((CduKeypad.AdfRadioDevice.SetPowerHandler) Module1.Invoke.Invoke(4838))(this, powered, value);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Forwards entity updates to handler 4839.
            /// </summary>
            public override void ApplyEntityValue(BeldaLor.GlobalEntityId entity, double value)
            {
                try {
                    ((CduKeypad.AdfRadioDevice.ApplyEntityHandler) Module1.Invoke.Invoke(4839))(this, entity, value);
                }
                catch {
                    throw ;
                }
            }
            private delegate void SetPowerHandler(CduKeypad.AdfRadioDevice self, bool powered, int value);

            private delegate void ApplyEntityHandler(CduKeypad.AdfRadioDevice self, BeldaLor.GlobalEntityId entity, double value);
        }
        /// <summary>
        /// A radio management panel identified by an integer index instead of a name. It keeps its
        /// own entity array next to the base tables.
        /// </summary>
        private class RadioManagementPanel : CduKeypad.CduDeviceBase
        {
            /// <summary>
            /// The index given to the constructor. A value of 1 means no retargeting.
            /// </summary>
            private int rmpIndex;
            private bool isPowered;
            /// <summary>
            /// These four doubles are not set in the constructor, so they start at 0 until a
            /// handler writes them.
            /// </summary>
            private double lastActiveValue;
            private double lastStandbyValue;
            private double pendingActiveValue;
            private double pendingStandbyValue;
            /// <summary>
            /// Four slots in fixed order: active mode, active value, standby mode, standby value.
            /// Code that reads it by position depends on this order.
            /// </summary>
            private System.Nullable<ObdeTro.GlobalEntityEnum>[] rmpEntities;
            /// <summary>
            /// Unlike the NAV and ADF devices, the name is computed by handler 4840 each time it is
            /// read, not stored.
            /// </summary>
            public override string DeviceName {
                get {
                    try {
                        return ((CduKeypad.RadioManagementPanel.NameGetter) Module1.Invoke.Invoke(4840))(this);
                    }
                    catch {
                        throw ;
                    }
                }
            }
            /// <summary>
            /// Handler 4841 returns an array that replaces rmpEntities. It receives the current
            /// array and the index.
            /// </summary>
            private System.Nullable<ObdeTro.GlobalEntityEnum>[] RemapEntities(System.Nullable<ObdeTro.GlobalEntityEnum>[] entities, int index)
            {
                try {
                    return ((CduKeypad.RadioManagementPanel.EntityRemapper) Module1.Invoke.Invoke(4841))(this, entities, index);
                }
                catch {
                    throw ;
                }
            }
            public RadioManagementPanel(CduKeypad.CduPortDevice port, int index, CduKeypad.DeviceId deviceId) : base(port, deviceId)
            {
                this.rmpIndex = index;
                // Built for RMP1 first and rebuilt at the end of the constructor for any other
                // index.
                this.rmpEntities = new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.N_RMP1_ACT_MODE), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.N_RMP1_ACT_VALUE), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.N_RMP1_STDBY_MODE), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.N_RMP1_STDBY_VALUE)};
                CduKeypad.RadioManagementPanel selcalTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> selcals = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // Port 17 lists six entities in this order: HF2, VHF3, AM, VHF2, VHF1, HF1. This
                // is a different order from the port 1 list below.
                selcals.Add((CduKeypad.PortId) 17, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_HF2), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_VHF3), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_AM), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_VHF2), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_VHF1), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.I_RMP1_HF1)});
                selcalTarget.selcalEntitiesByPort = selcals;
                CduKeypad.RadioManagementPanel fireTarget = this;
                System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]> fires = new System.Collections.Generic.Dictionary<CduKeypad.PortId, System.Nullable<ObdeTro.GlobalEntityEnum>[]>();
                // All eight slots on port 1 are filled: panel off, HF2, AM, VHF3, transfer, VHF2,
                // VHF1 and HF1.
                fires.Add((CduKeypad.PortId) 1, new System.Nullable<ObdeTro.GlobalEntityEnum>[]{new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_PANEL_OFF), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_HF2), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_AM), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_VHF3), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_XFER), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_VHF2), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_VHF1), new System.Nullable<ObdeTro.GlobalEntityEnum>(ObdeTro.GlobalEntityEnum.S_RMP1_HF1)});
                fireTarget.fireEntitiesByPort = fires;
                // The sense input is mapped to port 96, cast from a raw number.
                this.entityPorts = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortId>() {{ObdeTro.GlobalEntityEnum.A_RMP1_SENSE, (CduKeypad.PortId) 96}};
                this.encoderPorts = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, CduKeypad.PortId>() {{ObdeTro.GlobalEntityEnum.E_RADIO_RMP1_INNER, (CduKeypad.PortId) 48}, {ObdeTro.GlobalEntityEnum.E_RADIO_RMP1_OUTER, (CduKeypad.PortId) 49}};
                // Any index other than 1 is retargeted, including 0 or negative values. For
                // example, index 2 calls ReplaceEntityPrefix("RMP1", "RMP2"), and index 0 would
                // call it with "RMP0".
                if (index != 1) {
                    this.ReplaceEntityPrefix("RMP1", "RMP" + index);
                    // rmpEntities is a field of this class, not one of the base tables, so it is
                    // remapped separately and must be reassigned to keep the result.
                    this.rmpEntities = this.RemapEntities(this.rmpEntities, index);
                }
            }
            /// <summary>
            /// Handler 4842 takes only the instance and gets no arguments.
            /// </summary>
            private void Reset()
            {
                try {
                    ((CduKeypad.RadioManagementPanel.ResetHandler) Module1.Invoke.Invoke(4842))(this);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Forwards the power flag to handler 4843. isPowered is the field a handler could
            /// record it in.
            /// </summary>
            private void UpdatePower(bool powered)
            {
                try {
                    ((CduKeypad.RadioManagementPanel.PowerHandler) Module1.Invoke.Invoke(4843))(this, powered);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Forwards entity updates to handler 4844. Failures pass through unchanged.
            /// </summary>
            public override void ApplyEntityValue(BeldaLor.GlobalEntityId entity, double value)
            {
                try {
                    ((CduKeypad.RadioManagementPanel.ApplyEntityHandler) Module1.Invoke.Invoke(4844))(this, entity, value);
                }
                catch {
                    throw ;
                }
            }
            /// <summary>
            /// Carries an Index with a filter that maps one nullable entity to another through
            /// handler 4845. Index has to be set before FilterEntity is called, because the handler
            /// receives the whole object.
            /// </summary>
            private sealed class CaptureScope
            {
                public int Index;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public CaptureScope()
                {
                }
                /// <summary>
                /// The input may be null and the result is nullable. Only handler 4845 decides what
                /// comes back.
                /// </summary>
                internal System.Nullable<ObdeTro.GlobalEntityEnum> FilterEntity(System.Nullable<ObdeTro.GlobalEntityEnum> entity)
                {
                    try {
                        return ((CduKeypad.RadioManagementPanel.CaptureScope.FilterHandler) Module1.Invoke.Invoke(4845))(this, entity);
                    }
                    catch {
                        throw ;
                    }
                }
                private delegate System.Nullable<ObdeTro.GlobalEntityEnum> FilterHandler(CduKeypad.RadioManagementPanel.CaptureScope self, System.Nullable<ObdeTro.GlobalEntityEnum> entity);
            }
            /// <summary>
            /// Each delegate type matches exactly one dispatch id above. Changing a signature here
            /// without changing the handler would make the cast fail at run time.
            /// </summary>
            private delegate string NameGetter(CduKeypad.RadioManagementPanel self);
            private delegate System.Nullable<ObdeTro.GlobalEntityEnum>[] EntityRemapper(CduKeypad.RadioManagementPanel self, System.Nullable<ObdeTro.GlobalEntityEnum>[] entities, int index);

            private delegate void ResetHandler(CduKeypad.RadioManagementPanel self);

            private delegate void PowerHandler(CduKeypad.RadioManagementPanel self, bool powered);

            private delegate void ApplyEntityHandler(CduKeypad.RadioManagementPanel self, BeldaLor.GlobalEntityId entity, double value);
        }
        private partial class AudioSelectorPanel : CduKeypad.CduDeviceBase
        {
            /// <summary>
            /// Holds the panel's number for this audio selector.
            /// </summary>
            private int index;
            /// <summary>
            /// The name is resolved by handler 4846 on every read and is not cached.
            /// </summary>
            public override string DeviceName {
                get {
                    try {
                        return ((CduKeypad.AudioSelectorPanel.NameResolver) Module1.Invoke.Invoke(4846))(this);
                    }
                    catch {
                        throw ;
                    }
                }
            }
        }
    }
}
