/*
 * Models a flap control unit in which a nine-position switch and an analog handle both feed a
 * requested detent into ClearForm, and processState moves the continuous position toward it each
 * tick. Above set airspeeds, targets 7 and 8 are pulled back by a load-relief value with
 * hysteresis, which also drives an indicator. Movement needs hydraulics.pressurizedB or an
 * alternate command, and the next detent is sent to PathTree.EditClient once per segment.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;
using System;

namespace ZenreVio
{
    // Token: 0x02000143 RID: 323
    internal sealed class EmulatorAttribute : Element
    {
        // Token: 0x06000B73 RID: 2931 RVA: 0x000826C0 File Offset: 0x000808C0
        public EmulatorAttribute(PageService parentVersion) : base("Flap Control Unit")
        {
            this.hydraulics = parentVersion;
            // Labels follow the lever calibration below: positions 0 to 5 are named, 6 to 8 are
            // blank, and every change reaches AddGroup.
            this.flapSwitch = new CyvoTor.Switch("Flaps", (GlobalEntityId)464, Domain.Throttle_MCP, new Switch.onChange(this.AddGroup), new string[]
            {
                "Up",
                "1",
                "1+F",
                "2",
                "3",
                "Full",
                "",
                "",
                ""
            });
            new Indicator("FLAP_LOAD_RELIEF_TITLE", "FLAP_LOAD_RELIEF_DESCR", (GlobalEntityId)788, Domain.MIP, new Indicator.calculateState(this.RegisterDatabase)).addPressToTest((GlobalEntityId)1514, false);
            // The handle reports 0 to 8, and each value passes through CleanPane into ClearForm,
            // so handle and switch both set the same target.
            AnalogElement analogElement = new AnalogElement("FlapHandle", Domain.Throttle_MCP, (GlobalEntityId)807, 0, 8, false, null);
            analogElement.callback += this.CleanPane;
            Lever lever = new Lever("Hdl", Domain.Throttle_MCP, analogElement);
            // Each calibration point maps a handle position to an output index in the same order
            // as the switch labels, from Up as 0 to the last blank as 8.
            Lever.CalibrationPoint calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever2 = lever;
            calibrationPoint.name = "Up";
            calibrationPoint.output = 0;
            lever2.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever3 = lever;
            calibrationPoint.name = "1";
            calibrationPoint.output = 1;
            lever3.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever4 = lever;
            calibrationPoint.name = "1+F";
            calibrationPoint.output = 2;
            lever4.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever5 = lever;
            calibrationPoint.name = "2";
            calibrationPoint.output = 3;
            lever5.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever6 = lever;
            calibrationPoint.name = "3";
            calibrationPoint.output = 4;
            lever6.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever7 = lever;
            calibrationPoint.name = "Full";
            calibrationPoint.output = 5;
            lever7.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever8 = lever;
            calibrationPoint.name = "";
            calibrationPoint.output = 6;
            lever8.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            Lever lever9 = lever;
            calibrationPoint.name = "";
            calibrationPoint.output = 7;
            lever9.addCalibrationPoint(calibrationPoint);
            calibrationPoint = default(Lever.CalibrationPoint);
            calibrationPoint.name = "";
            calibrationPoint.output = 8;
            lever.addCalibrationPoint(calibrationPoint);
        }
        
        // Token: 0x170003BE RID: 958
        // (get) Token: 0x06000B74 RID: 2932 RVA: 0x00082955 File Offset: 0x00080B55
        private int targetWithLoadRelief
        {
            get
            {
                return this.loadRelief ?? this.target;
            }
        }
        
        // Token: 0x06000B75 RID: 2933 RVA: 0x00082971 File Offset: 0x00080B71
        
        public int getFlapHandlePosition
        {
            get
            {
                return this.flapSwitch.getState();
            }
        }
        
        public int? requestedFlaps
        {
            get
            {
                // Null means the unit is not overriding, so no flap value is requested.
                if (!this.overrideFlap)
                {
                    return default(int?);
                }
                return new int?(this.targetWithLoadRelief);
            }
        }
        
        private void CleanPane(int parentVersion)
        {
            this.ClearForm(parentVersion);
        }
        
        public void TestStream(int parentVersion, string propStoreLength)
        {
            this.flapSwitch.setState(parentVersion, false, propStoreLength, false);
        }
        
        public void ClearForm(int parentVersion)
        {
            this.target = parentVersion;
            this.informSimulator = true;
            this.overrideFlap = true;
        }
        
        public override void processState()
        {
            double airspeed = PathTree.EditClient.airspeed;
            if (this.target >= 7)
            {
                // The thresholds form a hysteresis band: target 8 at 180 gives 6, then at 165
                // gives 7, and below 157 it clears; between 170 and 175 for target 7, or 157 and
                // 162 for target 8, the previous value is kept.
                if (this.target >= 7 && airspeed > 175.0)
                {
                    this.loadRelief = new int?(6);
                }
                else if (this.target == 7 && airspeed < 170.0)
                {
                    this.loadRelief = default(int?);
                }
                else if (this.target == 8 && airspeed > 162.0)
                {
                    this.loadRelief = new int?(7);
                }
                else if (this.target == 8 && airspeed < 157.0)
                {
                    this.loadRelief = default(int?);
                }
            }
            else
            {
                this.loadRelief = default(int?);
            }
            bool commanded = this.hydraulics.alternateFlapsCtrl.commanded;
            int num;
            if (commanded)
            {
                // An alternate command sets the direction directly, bypassing the target, and
                // keeps override and informSimulator set on every tick it lasts.
                num = this.hydraulics.alternateFlapsCtrl.direction;
                this.overrideFlap = true;
                this.informSimulator = true;
            }
            else
            {
                // Exact comparison works because position is snapped to a whole number on reaching
                // a detent; override ends only once EditClient.EnableStream() reports the same
                // value.
                if (this.position == (double)this.targetWithLoadRelief)
                {
                    if (this.overrideFlap && PathTree.EditClient.EnableStream() == this.targetWithLoadRelief)
                    {
                        this.overrideFlap = false;
                    }
                    return;
                }
                num = ((this.position < (double)this.targetWithLoadRelief) ? 1 : -1);
            }
            if (this.hydraulics.pressurizedB || commanded)
            {
                // num3 is the detent the current segment starts from: the floor moving up and the
                // ceiling moving down, so from 2.4 it is 2 going up and 3 going down, and num3 +
                // num is the destination detent.
                int num3 = (int)((num == 1) ? ((int)this.position) : Math.Ceiling(this.position));
                int num4 = (num == 1) ? 0 : 1;
                if (this.informSimulator)
                {
                    PathTree.EditClient.ConnectRegistry(num3 + num);
                    this.informSimulator = false;
                }
                // The table entry for this detent and direction gives a rate of 1 / num5 positions
                // per elapsed unit, or 0.1 when the entry is zero or negative; an entry of 4 gives
                // 0.25, and 0.25 / 2.8 under alternate command.
                double num5 = PackageDictionary.queryHandle[num3, num4];
                double num6 = (num5 <= 0.0) ? 0.1 : (1.0 / num5);
                if (commanded)
                {
                    num6 /= 2.8;
                }
                double num7 = Element.elapsed;
                // Capping elapsed at 0.2 limits the step taken after a long frame.
                if (num7 > 0.2)
                {
                    num7 = 0.2;
                }
                // num8 is the distance left to the destination detent, taken before moving: going
                // down from 2.4 with num3 at 3, it is 2.4 - 3 + 1 = 0.4.
                double num8 = (num == 1) ? ((double)(num3 + 1) - this.position) : (this.position - (double)num3 + 1.0);
                double num9 = num6 * num7;
                this.position += num9 * (double)num;
                if (this.position < 0.0)
                {
                    this.position = 0.0;
                }
                else if (this.position > 8.0)
                {
                    this.position = 8.0;
                }
                // When this step covers the remaining distance, the position is rounded onto the
                // detent, which the equality check above relies on, and informSimulator is set so
                // the next segment is announced.
                if (num9 >= num8)
                {
                    this.position = (double)((int)Math.Round(this.position));
                    this.informSimulator = true;
                }
            }
        }
        
        private void AddGroup(int parentVersion, int propStoreLength)
        {
            // Only a real change of the switch value sets a new target, taken from the second
            // argument.
            if (parentVersion != propStoreLength)
            {
                this.ClearForm(propStoreLength);
            }
        }
        
        private IndicatorState RegisterDatabase()
        {
            if (this.loadRelief == null)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }
        
        /// <summary>
        /// Continuous flap position from 0 to 8, where whole numbers are detents.
        /// </summary>
        public double position;
        
        private int target;
        
        private int? loadRelief;
        
        private PageService hydraulics;
        
        private bool informSimulator;
        
        public bool overrideFlap;
        
        private Switch flapSwitch;
    }
}
