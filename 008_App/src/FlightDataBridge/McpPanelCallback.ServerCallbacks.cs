using System;
using ObdeTro;
using RemoteControlEnum = ObdeTro.RemoteControlEnum;

namespace FlightDataBridge
{
    /// <summary>
    /// The other half of McpPanelCallback: the server's callbacks that the first half lacks, and the hardware
    /// values routed through the maps of the first half. Members whose effect nothing in the source shows stop with
    /// NotSupportedException.
    /// </summary>
    internal partial class McpPanelCallback
    {
        /// <summary>Index 0 latitude, index 1 longitude.</summary>
        internal double[] PositionVector = new double[2];

        /// <summary>A hardware value: buttons press (momentary) or set (latching), EFIS options and selectors go to the panel.</summary>
        public void pushValue(RemoteControlEnum id, int value)
        {
            FcuPanel.AutopilotButton button;
            FcuPanel.NavDisplayOption option;
            FcuPanel.FcuSelector selector;
            if (throttleButtonMap.TryGetValue(id, out button) || mcpButtonMap.TryGetValue(id, out button))
            {
                if (value != 0)
                    fcuPanel.UpdateButtonLight(button, null);
            }
            else if (mcpSwitchMap.TryGetValue(id, out button))
                fcuPanel.UpdateButtonLight(button, value != 0);
            else if (efis1OptionMap.TryGetValue(id, out option))
                fcuPanel.SetDisplayMode(option, 0);
            else if (efis2OptionMap.TryGetValue(id, out option))
                fcuPanel.SetDisplayMode(option, 1);
            else if (selectorMap.TryGetValue(id, out selector))
                fcuPanel.SetDisplayValueState(selector, value);
        }

        public void setMCPLimits(float[] maxN1, float[] speedLimits, int? v2, double throttleLimit)
        {
            throttleLimitPercent = throttleLimit;
        }

        public void updateLNAVLeg(LNAVLeg[] leg, bool LNAVGroundActivationOK)
        {
            ActiveLnavLeg = leg != null && leg.Length > 0 ? leg[0] : null;
            NextLnavLeg = leg != null && leg.Length > 1 ? leg[1] : null;
        }

        public void setBacklight(bool status, bool lightTest, bool mcpPower)
        {
            isPanelPowered = mcpPower;
        }

        public void setAileronTrim(int direction)
        {
            rollTrimRate = direction;
        }

        public void setElevatorTrim(int direction)
        {
            pitchTrimRate = direction;
        }

        public void sendYokeInput(double? pitch, double? roll)
        {
            pitchInputLimit = pitch;
            rollInputLimit = roll;
        }

        public void sendTQFlags(bool[] flags)
        {
            Array.Copy(flags, tqFlagStates, Math.Min(flags.Length, tqFlagStates.Length));
        }

        public void controlLoadingReset()
        {
            MainForm.Instance.viewState?.OnReset();
        }

        public void setMapShift(double bearing, double distance) => throw NotInSource("setMapShift");
        public void mipPassThrough(string[] lines) => throw NotInSource("mipPassThrough");
        public void pushEFISLink(int mode) => throw NotInSource("pushEFISLink");
        public void setCMDAvailable(bool cmdA, bool cmdB) => throw NotInSource("setCMDAvailable");
        public void setFDAvailable(bool fd1, bool fd2) => throw NotInSource("setFDAvailable");
        public void setATAvailable(bool available) => throw NotInSource("setATAvailable");
        public void enterClimbPhase() => throw NotInSource("enterClimbPhase");
        public void disengageLNAV() => throw NotInSource("disengageLNAV");
        public void disengageVNAV() => throw NotInSource("disengageVNAV");
        public void setRudderTrim(int direction) => throw NotInSource("setRudderTrim");
        public void setControlLoadingPower(bool power) => throw NotInSource("setControlLoadingPower");
        public void sendRudderInput(double? yaw) => throw NotInSource("sendRudderInput");
        internal double GetAirspeedTarget() => throw NotInSource("GetAirspeedTarget");
        internal void SetSpeedBug(double speed) => throw NotInSource("SetSpeedBug");
        internal void SetAltitudeBug(double altitude) => throw NotInSource("SetAltitudeBug");
        private void ResetBindings() => throw NotInSource("ResetBindings");
        private void OnModeDisengaged() => throw NotInSource("OnModeDisengaged");
        private void OnRemoteButtonChanged(FcuPanel.AutopilotButton button, bool pressed) => throw NotInSource("OnRemoteButtonChanged");
        private void OnFmaSelectionChanged(FcuPanel.FcuSelector selector, int value) => throw NotInSource("OnFmaSelectionChanged");

        private static NotSupportedException NotInSource(string member) => new NotSupportedException("McpPanelCallback." + member + " is not in the source");
    }
}
