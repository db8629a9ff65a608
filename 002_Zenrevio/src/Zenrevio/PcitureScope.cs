/*
 * Drives one cockpit panel over a byte stream: ingest splits incoming bytes into two-byte reports,
 * ExitStream stores each report as the current byte of one block and line, and those stored bytes
 * are read back as switch positions, raw values or per-port changes. Outputs go the other way:
 * EnableAddin changes one bit in a kept copy of an output line and resends that whole line as a
 * three-byte frame, while the DisposePane overloads pack five characters into a four-byte frame
 * for one numeric display. The constructor flag picks the mode: with it set, switch changes go to
 * Hal.instance by port number and getAllIndicator lists the indicator ports; with it clear, the
 * constructor adds most entries of the entity tables that getGlobalInput and setGlobalOutput
 * consult. Each process call pulls LCD and ADIRS text from PathTree.EditClient and pushes it to
 * displays 16 to 20, 23 and 24.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;
using IOElement = CyvoTor.IOElement;
using Hal = CyvoTor.Hal;
using GlobalEntityEnum = ObdeTro.GlobalEntityEnum;

namespace ZenreVio
{
    /// <summary>
    /// Every address here is a block, a line inside that block and a bit inside that line's byte.
    /// An input bit counts as active when it is clear, both in ShowXmlFile and in the port states
    /// of ExitStream, while an output bit is set to switch something on, as EnableAddin does for a
    /// true argument.
    /// </summary>
    internal sealed class PcitureScope : ProcessTable, IGlobalHardwareImplementor, IHardwareImplementor, INormalHardwareImplementor, IIndicatorFinder
    {
        //public fields
        public bool nextFont;

        //private fields
        private DiskScope fontHandle = DiskScope.SearchConnection(3);
        private DiskScope firstQuery = DiskScope.SearchConnection(3);
        /// <summary>
        /// This field and propStoreCollection hold the last whole airspeed values written to
        /// displays 22 and 21, so that BuildBookmark can send them again through setGlobalOutput
        /// when its value flips.
        /// </summary>
        private int versionAvailable;
        private int propStoreCollection;
        /// <summary>
        /// Backing store for BuildBookmark; it starts false, so setting BuildBookmark to false
        /// before any true sends nothing.
        /// </summary>
        private bool nextWrapper;
        private byte parentId = 255;
        /// <summary>
        /// Returned as-is for emergencyElectricalConfiguration; it stays null until ExitStream, in
        /// table mode, first finds a position for it.
        /// </summary>
        private int? logHandle;
        /// <summary>
        /// Set by gate 658 in setGlobalGate; ExitStream uses it as the fallback that reports
        /// position 1 when neither emergency configuration bit is clear.
        /// </summary>
        private bool nodeInitialized;
        private byte userDataMap;

        /// <summary>
        /// Latest received byte per block and line. A missing block or line means nothing has
        /// arrived for it yet, which ShowXmlFile reads as inactive and getGlobalInput reads as null
        /// for the hold values.
        /// </summary>
        private readonly Dictionary<byte, Dictionary<byte, byte>> parentUri = new ();
        /// <summary>
        /// Current output byte per block and line. EnableAddin changes one bit and then sends the
        /// whole byte, so bits on one line set by different callers keep each other's values.
        /// </summary>
        private readonly Dictionary<byte, Dictionary<byte, byte>> urlPosition = new();

        private readonly Dictionary<GlobalEntityEnum, ActivatorCollection[]> propStoreDisposed = new()
        {
            {
                GlobalEntityEnum.displayBacklightOffset,
                new[] {null, new ActivatorCollection(3, 3, 7)}
            },
            {
                GlobalEntityEnum.cocktailWheel,
                new[] {null, new ActivatorCollection(3, 4, 0)}
            },
            {
                GlobalEntityEnum.fullscreenForward,
                new[] {null, new ActivatorCollection(3, 4, 1)}
            },
            {
                GlobalEntityEnum.debugConsoleDebug,
                new[] {null, new ActivatorCollection(3, 4, 2)}
            },
            {
                GlobalEntityEnum.debugConsoleLocals,
                new[] {null, new ActivatorCollection(3, 4, 3)}
            },
            {
                GlobalEntityEnum.debugConsoleMisc,
                new[] {null, new ActivatorCollection(3, 4, 4)}
            },
            {
                GlobalEntityEnum.debugConsoleNet,
                new[] {null, new ActivatorCollection(3, 4, 5)}
            },
            {
                GlobalEntityEnum.debugConsoleNode,
                new[] {null, new ActivatorCollection(3, 4, 6)}
            },
            {
                GlobalEntityEnum.debugConsolePing,
                new[] {null, new ActivatorCollection(3, 4, 7)}
            },
            {
                GlobalEntityEnum.debugScreenEmbeddeds,
                new[] {null, new ActivatorCollection(3, 5, 0)}
            },
            {
                GlobalEntityEnum.debugScreenLightings,
                new[] {null, new ActivatorCollection(3, 5, 1)}
            },
            {
                GlobalEntityEnum.debugScreenOverheads,
                new[] {null, new ActivatorCollection(3, 5, 2)}
            },
            {
                GlobalEntityEnum.debugScreenPillars,
                new[] {null, new ActivatorCollection(3, 5, 3)}
            },
            {
                GlobalEntityEnum.padBrightnessDay,
                new[] {new ActivatorCollection(3, 3, 1), new ActivatorCollection(3, 3, 0), new ActivatorCollection(3, 3, 2), new ActivatorCollection(3, 3, 3), new ActivatorCollection(3, 3, 4)}
            },
            {
                GlobalEntityEnum.backGpsLatitude,
                new[] {null, new ActivatorCollection(3, 3, 5)}
            },
            {
                GlobalEntityEnum.floorBypassEtra,
                new[] {new ActivatorCollection(3, 2, 2), new ActivatorCollection(3, 2, 0), new ActivatorCollection(3, 2, 1), new ActivatorCollection(3, 2, 3)}
            },
            {
                GlobalEntityEnum.floorBypassIrs,
                new[] {new ActivatorCollection(3, 2, 6), new ActivatorCollection(3, 2, 4), new ActivatorCollection(3, 2, 5), new ActivatorCollection(3, 2, 7)}
            }

        };

        private readonly Dictionary<GlobalEntityEnum, ActivatorCollection> parentOutput = new()
        {
            {GlobalEntityEnum.holdMinute, new ActivatorCollection(4,0,0)},
            {GlobalEntityEnum.holdSecond, new ActivatorCollection(4,1,0)},
            {GlobalEntityEnum.holdDecisecond, new ActivatorCollection(4,2,0)}
        };

        /// <summary>
        /// Indicator entities mapped to the output bit that is set whenever the state is not OFF.
        /// These four exist in both modes; the constructor adds the rest only in table mode.
        /// </summary>
        private readonly Dictionary<GlobalEntityEnum, ActivatorCollection> previousCancel = 
            new()
            {
                {GlobalEntityEnum.chartClimb,new ActivatorCollection(26,3,6)},
                {GlobalEntityEnum.chartCruise,new ActivatorCollection(26,3,7)},
                {GlobalEntityEnum.gaugeAutobrakeLandingLightAutobrakeLight,new ActivatorCollection(25,0,0)},
                {GlobalEntityEnum.gaugeAutobrakeLandingLightLandingLight,new ActivatorCollection(25,0,1)}
            };

        /// <summary>
        /// Second output bit for some indicators, set only for IndicatorState.BRIGHT;
        /// setGlobalOutput reaches it only for entities that are also in previousCancel.
        /// </summary>
        private readonly Dictionary<GlobalEntityEnum, ActivatorCollection> messageSet = new();

        //last value sent to each numeric display, so unchanged values are not sent again
        private readonly Dictionary<byte, int> lastLock = new ();

        /// <summary>
        /// Last state per port number as computed in ExitStream, true when the bit was clear.
        /// getInput answers from it, so a port reads null until its line has been reported once.
        /// </summary>
        private readonly Dictionary<int, bool> versionCollection = new ();

        /// <summary>
        /// propStoreLength becomes nextFont. When it is true the panel works by port numbers and
        /// the entries below are not added; the field initializer entries still answer
        /// getGlobalInput and setGlobalOutput in both modes.
        /// </summary>
        internal PcitureScope(string parentVersion, bool propStoreLength) : base(parentVersion, "Cpit",19200)
        {
            nextFont = propStoreLength;

            if (!propStoreLength)
            {
                #region switch positions

                propStoreDisposed[GlobalEntityEnum.floorWiperLeft] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,1),
                    new ActivatorCollection(2,5,0)
                };
                propStoreDisposed[GlobalEntityEnum.floorWiperRight] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,3),
                    new ActivatorCollection(2,5,2)
                };
                propStoreDisposed[GlobalEntityEnum.floorChime] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,4)
                };
                propStoreDisposed[GlobalEntityEnum.overheadEmergencyExit] = new[]
                {
                    null,
                    new ActivatorCollection(2,3,1),
                    new ActivatorCollection(2,3,0)
                };
                propStoreDisposed[GlobalEntityEnum.floorDomeLight] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,5)
                };
                propStoreDisposed[GlobalEntityEnum.floorFloodLight] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,6)
                };
                // Has no null entry. getGlobalInput answers this entity from logHandle before
                // reaching this table, while ExitStream reads these two entries to set logHandle,
                // so this key must exist whenever nextFont is false.
                propStoreDisposed[GlobalEntityEnum.emergencyElectricalConfiguration] = new[]
                {
                    new ActivatorCollection(2,3,3),
                    new ActivatorCollection(2,3,2)
                };
                propStoreDisposed[GlobalEntityEnum.keyF] = new[]
                {
                    null,
                    new ActivatorCollection(2,4,1),
                    new ActivatorCollection(2,4,0)
                };
                propStoreDisposed[GlobalEntityEnum.keySlashUnderscore] = new[]
                {
                    null,
                    new ActivatorCollection(2,4,3),
                    new ActivatorCollection(2,4,2)
                };
                propStoreDisposed[GlobalEntityEnum.floorAutoBrakeSelector] = new[]
                {
                    null,
                    new ActivatorCollection(1,4,1),
                    new ActivatorCollection(1,4,0)
                };
                propStoreDisposed[GlobalEntityEnum.keyClr] = new[]
                {
                    null,
                    new ActivatorCollection(2,4,4),
                    new ActivatorCollection(2,4,5)
                };
                propStoreDisposed[GlobalEntityEnum.keyDot] = new[]
                {
                    null,
                    new ActivatorCollection(2,4,7),
                    new ActivatorCollection(2,4,6)
                };
                propStoreDisposed[GlobalEntityEnum.floorPassSignCross] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,3)
                };
                propStoreDisposed[GlobalEntityEnum.floorPassSignes] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,2)
                };
                propStoreDisposed[GlobalEntityEnum.floorPassSignes2] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,4)
                };
                propStoreDisposed[GlobalEntityEnum.floorCargoSignCut] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,0)
                };
                propStoreDisposed[GlobalEntityEnum.floorEvac] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,1)
                };
                propStoreDisposed[GlobalEntityEnum.floorPassSignSmoking] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,5)
                };
                propStoreDisposed[GlobalEntityEnum.floorPassSignSmoking2] = new[]
                {
                    null,
                    new ActivatorCollection(1,3,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadCrewOxygen] = new[]
                {
                    null,
                    new ActivatorCollection(2,3,4)
                };
                propStoreDisposed[GlobalEntityEnum.key9] = new[]
                {
                    new ActivatorCollection(2,6,0),
                    new ActivatorCollection(2,6,1),
                    new ActivatorCollection(2,6,2),
                    new ActivatorCollection(2,6,3),
                    new ActivatorCollection(2,6,4),
                    new ActivatorCollection(2,6,5),
                    new ActivatorCollection(2,6,6),
                    new ActivatorCollection(2,6,7)
                };
                propStoreDisposed[GlobalEntityEnum.keyCol] = new[]
                {
                    new ActivatorCollection(2,7,0),
                    new ActivatorCollection(2,7,1),
                    new ActivatorCollection(2,7,2),
                    new ActivatorCollection(2,7,3),
                    new ActivatorCollection(2,7,4),
                    new ActivatorCollection(2,7,5),
                    new ActivatorCollection(2,7,6),
                };
                propStoreDisposed[GlobalEntityEnum.floorParkBrake] = new[]
                {
                    null,
                    new ActivatorCollection(2,5,7)
                };
                propStoreDisposed[GlobalEntityEnum.keyA] = new[]
                {
                    null,
                    new ActivatorCollection(2,7,7)
                };
                propStoreDisposed[GlobalEntityEnum.floorEngineAutoStart] = new[]
                {
                    new ActivatorCollection(1,4,3),
                    null,
                    new ActivatorCollection(1,4,4)
                };
                propStoreDisposed[GlobalEntityEnum.floorAutoThrustArm] = new[]
                {
                    new ActivatorCollection(1,4,2),
                    null
                };
                propStoreDisposed[GlobalEntityEnum.floorAttendant] = new[]
                {
                    new ActivatorCollection(1,4,5),
                    null
                };
                propStoreDisposed[GlobalEntityEnum.overheadIdentDilimMid] = new[]
                {
                    new ActivatorCollection(1,3,7),
                    null
                };
                propStoreDisposed[GlobalEntityEnum.floorFlt] = new[]
                {
                    new ActivatorCollection(1,4,7),
                    null,
                    new ActivatorCollection(1,4,6)
                };
                propStoreDisposed[GlobalEntityEnum.padOverheadCircuitBreakerEngineStart1] = new[]
                {
                    null,
                    new ActivatorCollection(1,5,1),
                    new ActivatorCollection(1,5,0)
                };
                propStoreDisposed[GlobalEntityEnum.padOverheadCircuitBreakerEngineStart2] = new[]
                {
                    null,
                    new ActivatorCollection(1,5,3),
                    new ActivatorCollection(1,5,2)
                };
                propStoreDisposed[GlobalEntityEnum.padOverheadCircuitBreakerProbeHeat] = new[]
                {
                    null,
                    new ActivatorCollection(1,5,5),
                    new ActivatorCollection(1,5,4)
                };
                propStoreDisposed[GlobalEntityEnum.padOverheadCircuitBreakerGnd] = new[]
                {
                    null,
                    new ActivatorCollection(1,5,7),
                    new ActivatorCollection(1,5,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadDivider] = new[]
                {
                    null,
                    new ActivatorCollection(2,3,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadCall] = new[]
                {
                    null,
                    new ActivatorCollection(2,3,7)
                };
                propStoreDisposed[GlobalEntityEnum.emerCancel] = new[]
                {
                    new ActivatorCollection(1,6,1),
                    null,
                    new ActivatorCollection(1,6,0)
                };
                propStoreDisposed[GlobalEntityEnum.pedestalEfisOverhead] = new[]
                {
                    new ActivatorCollection(1,6,3),
                    null,
                    new ActivatorCollection(1,6,2)
                };
                propStoreDisposed[GlobalEntityEnum.pedestalEfisOddClaim] = new[]
                {
                    new ActivatorCollection(1,6,5),
                    null,
                    new ActivatorCollection(1,6,4)
                };
                propStoreDisposed[GlobalEntityEnum.fireAgent1Discharge] = new[]
                {
                    null,
                    new ActivatorCollection(1,6,6)
                };
                propStoreDisposed[GlobalEntityEnum.fireAgent2Discharge] = new[]
                {
                    null,
                    new ActivatorCollection(1,6,7)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeFwcRepetitive] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,3),
                    new ActivatorCollection(1,7,2)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeMasterCaution] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,0)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeMasterWarn] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,1)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePfdLowSpeedLow] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,4)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePfdLowSpeedHigh] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,5)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePfdHighSpeedLow] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,6)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePfdHighSpeedHigh] = new[]
                {
                    null,
                    new ActivatorCollection(1,7,7)
                };

                //valve gauges
                propStoreDisposed[GlobalEntityEnum.gaugePackLeft] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,1)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePackRight] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,2)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePackApu] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,3)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeIsolationValve] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,4)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeNgIdleProtectionOff] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,5)
                };
                propStoreDisposed[GlobalEntityEnum.gaugePackCrossbleed] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,6)
                };
                propStoreDisposed[GlobalEntityEnum.gaugeAutophase] = new[]
                {
                    null,
                    new ActivatorCollection(2,0,7)
                };
                propStoreDisposed[GlobalEntityEnum.led1] = new[]
                {
                    null,
                    new ActivatorCollection(1,2,0)
                };
                propStoreDisposed[GlobalEntityEnum.altDigit1] = new[]
                {
                    new ActivatorCollection(0,2,0),
                    new ActivatorCollection(0,2,1),
                    new ActivatorCollection(0,2,2),
                    new ActivatorCollection(0,2,3),
                    new ActivatorCollection(0,2,4),
                    new ActivatorCollection(0,2,5),
                    new ActivatorCollection(0,2,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadFuelPumpLeftFwd] = new[]
                {
                    null,
                    new ActivatorCollection(2,1,0)
                };
                propStoreDisposed[GlobalEntityEnum.overheadFuelPumpLeftAft] = new[]
                {
                    null,
                    new ActivatorCollection(2,1,1)
                };
                propStoreDisposed[GlobalEntityEnum.overheadFuelPumpRightFwd] = new[]
                {
                    null,
                    new ActivatorCollection(2,1,2)
                };
                propStoreDisposed[GlobalEntityEnum.overheadFuelPumpRightAft] = new[]
                {
                    null,
                    new ActivatorCollection(2,2,0)
                };
                propStoreDisposed[GlobalEntityEnum.overheadFuelCrossfeed] = new[]
                {
                    null,
                    new ActivatorCollection(2,1,7)
                };
                propStoreDisposed[GlobalEntityEnum.overheadEngineStartLeft] = new[]
                {
                    new ActivatorCollection(2,1,4),
                    null,
                    new ActivatorCollection(2,1,3)
                };
                propStoreDisposed[GlobalEntityEnum.overheadIgnitionSelect] = new[]
                {
                    null,
                    new ActivatorCollection(2,1,6),
                    new ActivatorCollection(2,1,5)
                };
                propStoreDisposed[GlobalEntityEnum.overheadEngineStartRight] = new[]
                {
                    new ActivatorCollection(2,2,2),
                    null,
                    new ActivatorCollection(2,2,1)
                };
                propStoreDisposed[GlobalEntityEnum.overheadHydPumpLeft] = new[]
                {
                    null,
                    new ActivatorCollection(2,2,3)
                };
                propStoreDisposed[GlobalEntityEnum.overheadHydPumpRight] = new[]
                {
                    null,
                    new ActivatorCollection(2,2,4)
                };
                propStoreDisposed[GlobalEntityEnum.overheadHydPumpElec] = new[]
                {
                    null,
                    new ActivatorCollection(2,2,5)
                };
                propStoreDisposed[GlobalEntityEnum.floorXpdrMode] = new[]
                {
                    new ActivatorCollection(1,2,4),
                    null,
                    new ActivatorCollection(1,2,5)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightLandingLeft] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,0)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightLandingRight] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,2)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightTaxi] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,4)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightRunwayTurnoff] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,5)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightStrobe] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightBeacon] = new[]
                {
                    null,
                    new ActivatorCollection(1,0,7)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightNav] = new[]
                {
                    null,
                    new ActivatorCollection(0,1,0)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightLogo] = new[]
                {
                    null,
                    new ActivatorCollection(0,1,5)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightWing] = new[]
                {
                    null,
                    new ActivatorCollection(0,1,7)
                };
                propStoreDisposed[GlobalEntityEnum.overheadLightWheelWell] = new[]
                {
                    null,
                    new ActivatorCollection(1,2,1)
                };
                propStoreDisposed[GlobalEntityEnum.overheadProbeHeatLeft] = new[]
                {
                    null,
                    new ActivatorCollection(1,2,2)
                };
                propStoreDisposed[GlobalEntityEnum.overheadProbeHeatRight] = new[]
                {
                    null,
                    new ActivatorCollection(1,2,3)
                };
                propStoreDisposed[GlobalEntityEnum.overheadWindowHeat] = new[]
                {
                    null,
                    new ActivatorCollection(0,1,6)
                };
                propStoreDisposed[GlobalEntityEnum.overheadApuSwitch] = new[]
                {
                    new ActivatorCollection(0,1,2),
                    null,
                    new ActivatorCollection(0,1,1)
                };
                propStoreDisposed[GlobalEntityEnum.overheadBusSelectorLeft] = new[]
                {
                    new ActivatorCollection(1,1,1),
                    new ActivatorCollection(1,1,0),
                    new ActivatorCollection(1,1,2),
                    new ActivatorCollection(1,1,3)
                };
                propStoreDisposed[GlobalEntityEnum.overheadBusSelectorRight] = new[]
                {
                    new ActivatorCollection(1,1,5),
                    new ActivatorCollection(1,1,4),
                    new ActivatorCollection(1,1,6),
                    new ActivatorCollection(1,1,7)
                };
                propStoreDisposed[GlobalEntityEnum.overheadEmergencyLights] = new[]
                {
                    null,
                    new ActivatorCollection(0,1,4),
                    new ActivatorCollection(0,1,3)
                };
                propStoreDisposed[GlobalEntityEnum.overheadYawDamper] = new[]
                {
                    null,
                    new ActivatorCollection(2,2,6),
                    new ActivatorCollection(2,2,7)
                };

                #endregion

                #region indicators

                previousCancel[GlobalEntityEnum.gaugeAoaLeft] = new ActivatorCollection(31, 0, 0);
                previousCancel[GlobalEntityEnum.gaugeAoaRight] = new ActivatorCollection(31, 0, 1);
                previousCancel[GlobalEntityEnum.gaugeSelcalCall] = new ActivatorCollection(31, 1, 6);
                previousCancel[GlobalEntityEnum.fmaRadioDo] = new ActivatorCollection(31, 1, 5);
                previousCancel[GlobalEntityEnum.gaugeSoftDeco] = new ActivatorCollection(31, 1, 4);
                previousCancel[GlobalEntityEnum.gaugeFmgcHealthRight] = new ActivatorCollection(31, 1, 3);
                previousCancel[GlobalEntityEnum.gaugeFmgcFaultLeft] = new ActivatorCollection(31, 1, 2);
                previousCancel[GlobalEntityEnum.gaugeFmgcFaultRight] = new ActivatorCollection(31, 1, 1);
                previousCancel[GlobalEntityEnum.gaugeFmgcHealthLeft] = new ActivatorCollection(31, 1, 0);

                previousCancel[GlobalEntityEnum.fmaActiveLateral] = new ActivatorCollection(28, 2, 0);
                previousCancel[GlobalEntityEnum.fmaArmedLateralLand] = new ActivatorCollection(28, 2, 2);
                previousCancel[GlobalEntityEnum.fmaArmedLateralRoll] = new ActivatorCollection(28, 2, 5);
                previousCancel[GlobalEntityEnum.fmaArmedLateralLocalizer] = new ActivatorCollection(28, 2, 7);
                messageSet[GlobalEntityEnum.fmaActiveLateral] = new ActivatorCollection(28, 2, 1);
                messageSet[GlobalEntityEnum.fmaArmedLateralLand] = new ActivatorCollection(28, 2, 3);
                messageSet[GlobalEntityEnum.fmaArmedLateralRoll] = new ActivatorCollection(28, 2, 4);
                messageSet[GlobalEntityEnum.fmaArmedLateralLocalizer] = new ActivatorCollection(28, 2, 6);

                previousCancel[GlobalEntityEnum.gaugeAutopilotDisengage] = new ActivatorCollection(29, 1, 6);
                messageSet[GlobalEntityEnum.gaugeAutopilotDisengage] = new ActivatorCollection(29, 1, 7);

                previousCancel[GlobalEntityEnum.gaugeLowPressureLeft] = new ActivatorCollection(28, 1, 6);
                previousCancel[GlobalEntityEnum.gaugeLowPressureRight] = new ActivatorCollection(28, 1, 7);
                previousCancel[GlobalEntityEnum.gaugeBypassLeft] = new ActivatorCollection(28, 1, 4);
                previousCancel[GlobalEntityEnum.gaugeBypassRight] = new ActivatorCollection(28, 1, 5);
                previousCancel[GlobalEntityEnum.gaugeFuelValveLeft] = new ActivatorCollection(28, 1, 0);
                previousCancel[GlobalEntityEnum.gaugeFuelValveRight] = new ActivatorCollection(28, 1, 1);
                previousCancel[GlobalEntityEnum.gaugeSparValveLeft] = new ActivatorCollection(28, 1, 2);
                previousCancel[GlobalEntityEnum.gaugeSparValveRight] = new ActivatorCollection(28, 1, 3);

                previousCancel[GlobalEntityEnum.gaugeSlatsTransit] = new ActivatorCollection(31, 0, 2);
                previousCancel[GlobalEntityEnum.gaugeSlatsExtend] = new ActivatorCollection(31, 0, 3);
                previousCancel[GlobalEntityEnum.gaugeFlapsTransit] = new ActivatorCollection(31, 0, 4);
                previousCancel[GlobalEntityEnum.gaugeFlapsExtend] = new ActivatorCollection(31, 0, 5);
                previousCancel[GlobalEntityEnum.gaugeLeTransit] = new ActivatorCollection(31, 0, 6);
                previousCancel[GlobalEntityEnum.gaugeLeExtend] = new ActivatorCollection(31, 0, 7);

                previousCancel[GlobalEntityEnum.fmaSpeedMode] = new ActivatorCollection(29, 1, 5);
                previousCancel[GlobalEntityEnum.fmaVnav] = new ActivatorCollection(29, 1, 3);
                previousCancel[GlobalEntityEnum.fmaLnav] = new ActivatorCollection(29, 1, 2);
                previousCancel[GlobalEntityEnum.fmaCmd] = new ActivatorCollection(29, 1, 1);

                previousCancel[GlobalEntityEnum.fmaProfile] = new ActivatorCollection(28, 0, 6);
                previousCancel[GlobalEntityEnum.fmaGa] = new ActivatorCollection(28, 0, 5);
                previousCancel[GlobalEntityEnum.fmaManTO] = new ActivatorCollection(28, 0, 4);
                previousCancel[GlobalEntityEnum.fma1Fail] = new ActivatorCollection(29, 1, 0);
                previousCancel[GlobalEntityEnum.fma2Fail] = new ActivatorCollection(28, 0, 0);
                previousCancel[GlobalEntityEnum.fmaAlt100] = new ActivatorCollection(28, 0, 1);
                previousCancel[GlobalEntityEnum.fmaAlt1000] = new ActivatorCollection(28, 0, 2);
                previousCancel[GlobalEntityEnum.gaugeBirdie] = new ActivatorCollection(28, 3, 5);
                previousCancel[GlobalEntityEnum.gaugeFlyOnes] = new ActivatorCollection(28, 3, 6);
                previousCancel[GlobalEntityEnum.gaugeTla1Warn] = new ActivatorCollection(28, 0, 7);
                previousCancel[GlobalEntityEnum.gaugeTla2Warn] = new ActivatorCollection(28, 0, 3);

                previousCancel[GlobalEntityEnum.chargePumlAc1On] = new ActivatorCollection(30, 0, 0);
                previousCancel[GlobalEntityEnum.chargePumlAc2On] = new ActivatorCollection(30, 0, 2);
                previousCancel[GlobalEntityEnum.chargePumlDcOn] = new ActivatorCollection(30, 0, 4);
                previousCancel[GlobalEntityEnum.chargePumlDc2On] = new ActivatorCollection(30, 0, 6);
                previousCancel[GlobalEntityEnum.chargePumrAc1On] = new ActivatorCollection(30, 0, 1);
                previousCancel[GlobalEntityEnum.chargePumrAc2On] = new ActivatorCollection(30, 0, 3);
                previousCancel[GlobalEntityEnum.chargePumrDcOn] = new ActivatorCollection(30, 0, 5);
                previousCancel[GlobalEntityEnum.chargePumrDc2On] = new ActivatorCollection(30, 0, 7);

                previousCancel[GlobalEntityEnum.chargeDt0] = new ActivatorCollection(31, 2, 0);
                previousCancel[GlobalEntityEnum.chargeDt1] = new ActivatorCollection(31, 2, 1);
                previousCancel[GlobalEntityEnum.chargeDt2] = new ActivatorCollection(31, 2, 2);
                previousCancel[GlobalEntityEnum.chargeDt3] = new ActivatorCollection(31, 2, 3);
                previousCancel[GlobalEntityEnum.chargeDt4] = new ActivatorCollection(31, 2, 4);
                previousCancel[GlobalEntityEnum.chargeDt5] = new ActivatorCollection(31, 2, 5);
                previousCancel[GlobalEntityEnum.chargeDt6] = new ActivatorCollection(31, 2, 6);
                previousCancel[GlobalEntityEnum.chargeDt7] = new ActivatorCollection(31, 2, 7);

                previousCancel[GlobalEntityEnum.gaugeCabinAltitude] = new ActivatorCollection(30, 1, 0);
                messageSet[GlobalEntityEnum.gaugeCabinAltitude] = new ActivatorCollection(30, 1, 1);
                previousCancel[GlobalEntityEnum.gaugeTakeoffConfig] = new ActivatorCollection(30, 1, 2);
                messageSet[GlobalEntityEnum.gaugeTakeoffConfig] = new ActivatorCollection(30, 1, 3);

                previousCancel[GlobalEntityEnum.gaugeStallLeft] = new ActivatorCollection(29, 2, 0);
                previousCancel[GlobalEntityEnum.gaugeStallRight] = new ActivatorCollection(29, 2, 1);
                previousCancel[GlobalEntityEnum.gaugeAutoSlatFail] = new ActivatorCollection(29, 2, 4);
                previousCancel[GlobalEntityEnum.gaugeFeelDiff] = new ActivatorCollection(29, 2, 3);
                previousCancel[GlobalEntityEnum.gaugeMachTrimFail] = new ActivatorCollection(29, 2, 2);
                previousCancel[GlobalEntityEnum.gaugeSpeedTrimFail] = new ActivatorCollection(29, 2, 5);

                previousCancel[GlobalEntityEnum.gaugeDoorFwdEntry] = new ActivatorCollection(30, 2, 0);
                previousCancel[GlobalEntityEnum.gaugeDoorFwdService] = new ActivatorCollection(30, 2, 1);
                previousCancel[GlobalEntityEnum.gaugeDoorAftEntry] = new ActivatorCollection(30, 2, 2);
                previousCancel[GlobalEntityEnum.gaugeDoorAftService] = new ActivatorCollection(30, 2, 3);
                previousCancel[GlobalEntityEnum.gaugeDoorFwdCargo] = new ActivatorCollection(30, 2, 4);
                previousCancel[GlobalEntityEnum.gaugeDoorAftCargo] = new ActivatorCollection(30, 2, 5);
                previousCancel[GlobalEntityEnum.gaugeDoorOverwingLeft] = new ActivatorCollection(30, 2, 6);
                previousCancel[GlobalEntityEnum.gaugeDoorOverwingRight] = new ActivatorCollection(30, 2, 7);
                previousCancel[GlobalEntityEnum.gaugeDoorEquip] = new ActivatorCollection(28, 3, 4);
                previousCancel[GlobalEntityEnum.gaugeWindshear] = new ActivatorCollection(29, 2, 6);
                previousCancel[GlobalEntityEnum.gaugePullUp] = new ActivatorCollection(29, 2, 7);

                previousCancel[GlobalEntityEnum.gaugeFireEngine1] = new ActivatorCollection(30, 3, 2);
                previousCancel[GlobalEntityEnum.gaugeFireEngine2] = new ActivatorCollection(30, 3, 3);
                previousCancel[GlobalEntityEnum.gaugeFireApu] = new ActivatorCollection(30, 3, 4);
                previousCancel[GlobalEntityEnum.gaugeCargoFire] = new ActivatorCollection(30, 3, 5);
                previousCancel[GlobalEntityEnum.gaugeWheelWellFire] = new ActivatorCollection(30, 3, 6);
                previousCancel[GlobalEntityEnum.gaugeFireWarnBell] = new ActivatorCollection(30, 3, 7);

                previousCancel[GlobalEntityEnum.fmaNdFail] = new ActivatorCollection(29, 0, 0);
                previousCancel[GlobalEntityEnum.fmaPfdFail] = new ActivatorCollection(29, 0, 1);
                previousCancel[GlobalEntityEnum.fmaActiveLocalizer] = new ActivatorCollection(29, 0, 2);
                previousCancel[GlobalEntityEnum.fmaNav] = new ActivatorCollection(29, 0, 3);
                previousCancel[GlobalEntityEnum.fmaGsEngaged] = new ActivatorCollection(29, 0, 4);
                previousCancel[GlobalEntityEnum.fmaAltHold] = new ActivatorCollection(29, 0, 5);

                previousCancel[GlobalEntityEnum.gaugeBelowGsLeft] = new ActivatorCollection(28, 3, 0);
                previousCancel[GlobalEntityEnum.gaugeBelowGsRight] = new ActivatorCollection(28, 3, 1);
                previousCancel[GlobalEntityEnum.gaugeAntiskidInop] = new ActivatorCollection(28, 3, 2);
                previousCancel[GlobalEntityEnum.gaugeParkBrakeSet] = new ActivatorCollection(28, 3, 3);
                previousCancel[GlobalEntityEnum.fmaAltAcq] = new ActivatorCollection(29, 1, 4);

                #endregion
            }
        }

        /// <summary>
        /// Setting a new value sends both airspeed displays again from their stored values through
        /// setGlobalOutput, which rereads displayDashed each time.
        /// </summary>
        private bool BuildBookmark
        {
            get => nextWrapper;
            set
            {
                // Repeating the current value sends nothing.
                if(nextWrapper == value) return;
                nextWrapper = value;
                // versionAvailable is an int, so this call binds to the double overload of
                // setGlobalOutput, not the IndicatorState one.
                setGlobalOutput(StubDesigner.DisableDisk(GlobalEntityEnum.displayPfdAirspeedMach) ,versionAvailable);
                setGlobalOutput(StubDesigner.DisableDisk(GlobalEntityEnum.displayNdTrueAirspeedGroundspeed),propStoreCollection);
            }
        }

        /// <summary>
        /// One hardware entry whose name and firstLock match the addresses built by DeployQueue and
        /// by the notifyInput call in ExitStream.
        /// </summary>
        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            yield return new HardwareEntry("Cpit", PcitureInfo.parentNames, firstLock, 65535, 128, true, false, false, 0, 0);
        }

        private void UnregisterToolbar(byte parentVersion, byte propStoreLength)
        {
            byte parentSchema = urlPosition[parentVersion][propStoreLength];
            var messageLike = new byte[3];
            messageLike[0] = (byte)(0b10000011 | (parentVersion<<2));
            messageLike[1] = (byte)((propStoreLength<<4)| (parentSchema>>7));
            messageLike[2] = (byte) (parentSchema & 0b01111111);
            Connect(messageLike);
        }

        /// <summary>
        /// True only when the line has been received and the given bit is clear; an unreported line
        /// reads false, so before any input every position is inactive.
        /// </summary>
        private bool ShowXmlFile(ActivatorCollection parentVersion)
        {
            if (parentUri.ContainsKey(parentVersion.parentVersion))
            {
                if (parentUri[parentVersion.parentVersion].ContainsKey(parentVersion.propStoreLength))
                {
                    return (parentUri[parentVersion.parentVersion][parentVersion.propStoreLength] & (1 << parentVersion.keywordsMap)) == 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks in a fixed order: the emergency configuration value, the hold bytes, the position
        /// tables, then the two FCU values; any other entity returns null.
        /// </summary>
        public int? getGlobalInput(BeldaLor.GlobalEntityId globalEntity)
        {
            GlobalEntityEnum globalEntityEnum = (GlobalEntityEnum)globalEntity.GetId();
            // Checked before propStoreDisposed, which also holds this entity in table mode, so
            // that table entry is never read here.
            if (globalEntityEnum == GlobalEntityEnum.emergencyElectricalConfiguration)
            {
                return logHandle;
            }
            if (parentOutput.ContainsKey(globalEntityEnum))
            {
                var indicatorLoation = parentOutput[globalEntityEnum];
                if (parentUri.ContainsKey(indicatorLoation.parentVersion))
                {
                    if (parentUri[indicatorLoation.parentVersion].ContainsKey(indicatorLoation.propStoreLength))
                    {
                        // The whole byte of the line is the value, so 0b00010010 reads as 18.
                        return parentUri[indicatorLoation.parentVersion][indicatorLoation.propStoreLength];
                    }
                }
                return null;
            }

            if (this.propStoreDisposed.ContainsKey(globalEntityEnum))
            {
                var pcitureScopeIndicator = this.propStoreDisposed[globalEntityEnum];
                int? returnValue = null;
                // Trace for {null, A, B}: A clear returns 1 at once; only B clear returns 2;
                // neither clear ends the loop with returnValue 0 from the null at index 0. With no
                // null entry and no clear bit the result is null.
                for (var i = 0; i < pcitureScopeIndicator.Length; i++)
                {
                    if (pcitureScopeIndicator[i] == null)
                    {
                        returnValue = i;
                    }
                    else if (this.ShowXmlFile(pcitureScopeIndicator[i]))
                    {
                        return i;
                    }
                }

                return returnValue;
            }

            if (globalEntityEnum == GlobalEntityEnum.displayFcuFlightLevel)
            {
                return firstQuery.AddMenu();
            }
            if (globalEntityEnum == GlobalEntityEnum.displayFcuHeadding)
            {
                return fontHandle.AddMenu();
            }

            return null;
        }

        /// <summary>
        /// Sets or clears one output bit in urlPosition, creating a zero byte for a new block or
        /// line first, then always transmits the whole line, even when the bit already had that
        /// value.
        /// </summary>
        private void EnableAddin(ActivatorCollection parentVersion, bool propStoreLength)
        {
            #region setIndicatorTable info

            if (!urlPosition.ContainsKey(parentVersion.parentVersion))
            {
                urlPosition[parentVersion.parentVersion] = new Dictionary<byte, byte>();
            }
            if (!urlPosition[parentVersion.parentVersion].ContainsKey(parentVersion.propStoreLength))
            {
                urlPosition[parentVersion.parentVersion][parentVersion.propStoreLength] = 0;
            }
            if (propStoreLength)
            {
                // Example: setting bit 5 on a line holding 0b00000001 gives 0b00100001.
                urlPosition[parentVersion.parentVersion][parentVersion.propStoreLength] |= (byte)(1 << parentVersion.keywordsMap);
            }
            else
            {
                // The complement mask is cast to a byte, so only the addressed bit drops and the
                // rest of the line stays as it was.
                urlPosition[parentVersion.parentVersion][parentVersion.propStoreLength] &= (byte)(~(1 << parentVersion.keywordsMap));
            }

            UnregisterToolbar(parentVersion.parentVersion,parentVersion.propStoreLength);
            #endregion
        }

        /// <summary>
        /// Sets the previousCancel bit for any state but OFF and, when a messageSet entry exists,
        /// sets that bit only for BRIGHT, so a state that is neither OFF nor BRIGHT turns the
        /// second bit off. Entities missing from previousCancel are ignored.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state)
        {
            var globalEntityEnum = (GlobalEntityEnum)globalEntity.GetId();
            if (!previousCancel.ContainsKey(globalEntityEnum))
            {
                return;
            }
            var location = previousCancel[globalEntityEnum];
            EnableAddin(location, state != IndicatorState.OFF);

            if (messageSet.ContainsKey(globalEntityEnum))
            {
                var connectorLocation = messageSet[globalEntityEnum];
                EnableAddin(connectorLocation, state == IndicatorState.BRIGHT);
            }
        }

        /// <summary>
        /// Only ids 658 and 698 are handled; any other id is ignored.
        /// </summary>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value)
        {
            var globalEnt = globalEntity.GetId();
            switch (globalEnt)
            {
                case 658:
                    nodeInitialized = value;
                    break;
                case 698:
                    BuildBookmark = value;
                    break;
            }
        }

        /// <summary>
        /// Gauge values are accepted and ignored.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId entity, double value)
        {
        }

        /// <summary>
        /// Handles only the two airspeed displays. The value is cut to an int for both display and
        /// storage, so 251.9 shows and is stored as 251; with displayDashed set the display shows
        /// five dashes but the number is still stored.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, double value)
        {
            var keyword = (GlobalEntityEnum)globalEntity.GetId();
            if (keyword == GlobalEntityEnum.displayPfdAirspeedMach ||keyword == GlobalEntityEnum.displayNdTrueAirspeedGroundspeed)
            {
                var sValue = PathTree.EditClient.pneumatic.pressurization.displayDashed? "-----" : ((int)value).ToString().PadLeft(5);
                // PFD airspeed goes to display 22 and ND true airspeed to display 21.
                var parentVersion = keyword == GlobalEntityEnum.displayPfdAirspeedMach? (byte)22: (byte)21;
                // This is the string overload, so these two displays are sent on every call
                // without the lastLock comparison.
                DisposePane(parentVersion,sValue);
                if (keyword == GlobalEntityEnum.displayNdTrueAirspeedGroundspeed)
                {
                    propStoreCollection = (int)value;

                }
                else
                {
                    versionAvailable = (int)value;

                }
            }
        }

        public void setGlobalGaugePower(GlobalEntityId entity,bool hasPower, bool backLight)
        {
        }

        /// <summary>
        /// The same name is used in every HardwareAddress built here and in getHardwareEntries.
        /// </summary>
        public string driver {get => PcitureInfo.parentNames;}

        /// <summary>
        /// Always returns a new node labelled "panel" with no children.
        /// </summary>
        public TreeNode identification()
        {
            return new TreeNode("panel");
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {

        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {

        }


        public void close()
        {
            
        }

        /// <summary>
        /// A value of -1 blanks the display with five spaces. Numbers longer than five characters
        /// keep only their first five when packed, so 123456 is sent as 12345, and a negative
        /// number shows its minus sign as the dash code.
        /// </summary>
        private void DisposePane(byte parentVersion, int propStoreLength)
        {
            if (lastLock.ContainsKey(parentVersion))
            {
                if (lastLock[parentVersion] == propStoreLength)
                {
                    return;
                }
            }

            // Stored before the send, so the next call with an equal value for this display
            // returns early.
            lastLock[parentVersion] = propStoreLength;

            string sValue = "".PadLeft(5);
            if (propStoreLength != -1)
            {
                sValue = propStoreLength.ToString().PadLeft(5);
            }

            DisposePane(parentVersion, sValue);
        }

        /// <summary>
        /// VersionParent must have at least five characters, and only the first five are read. A
        /// space maps to code 15, a dash to 10 and any other character to its code minus 48, so
        /// digits map to 0 to 9.
        /// </summary>
        private void DisposePane(byte parentVersion, string VersionParent)
        {
            byte[] converterTable = new byte[5];
            for (int i = 0; i < 5; i++)
            {
                switch (VersionParent[i])
                {
                    case ' ':
                        converterTable[i] = 15;
                        continue;
                    case '-':
                        converterTable[i] = 10;
                        continue;
                    default:
                        converterTable[i] = (byte) (VersionParent[i] - 48);
                        continue;
                }
            }
            
            byte digit0 = converterTable[0];
            byte digit1 = converterTable[1];
            byte digit2 = converterTable[2];
            byte digit3 = converterTable[3];
            byte digit4 = converterTable[4];
            byte[] pcked = new byte[4];
            // Frame layout: the header carries the display number in bits 2 to 6; characters 0, 1
            // and 3 fill whole low nibbles, while characters 2 and 4 are split, their bit 3 going
            // to bits 4 and 5 of the second byte and their low three bits to the high nibble of
            // the third and fourth bytes. "  123" on display 22 gives 0xDB, 0x0F, 0x1F, 0x32.
            pcked[0] = (byte)((parentVersion << 2) | 0b10000011);
            pcked[1] = (byte)((digit4 >> 3) << 5 | (digit2 >> 3) << 4 | digit0);
            pcked[2] = (byte)(((digit2 & 0b111) << 4) | digit1);
            pcked[3] = (byte)(((digit4 & 0b111) << 4) | digit3);
            var pckedId = pcked;
            Connect(pckedId);

        }

        public void process(){ 

            //disposing pane data
            var numerics = PathTree.EditClient.electrical.electricPanel.lcd.content;
            DisposePane(16, numerics.getNumerical(0,false));
            DisposePane(17, numerics.getNumerical(2, false));
            DisposePane(18, numerics.getNumerical(3, false));
            DisposePane(19, numerics.getNumerical(4, false));
            DisposePane(20, numerics.getNumerical(5, false));

            // Only the first entry of lines is used; its first two strings feed displays 23 and
            // 24, and a missing or short array gives empty strings, which later pad to five
            // blanks.
            var content = PathTree.EditClient.navigation.adirs.display.content.lines.FirstOrDefault();
            var digit2 = content is { Length: not 0 }? content[0]  : "";
            var digit1 = content is { Length: >= 2 }? content[1] : "";
            // Every '8' is removed. The lines are padded to five characters only after the
            // leading markers are stripped, so that at least five characters remain for
            // DisposePane.
            digit2 = digit2.Replace("8", "");
            digit1 = digit1.Replace("8", "");
            
            if (digit2.StartsWith("^"))
            {
                EnableAddin( new ActivatorCollection(26,3,0),true);
                EnableAddin(new ActivatorCollection(26,3,1),true);
                digit2 = digit2.Substring(1);
                
            }
            else if (digit2.StartsWith("@"))
            {
                EnableAddin(new ActivatorCollection(26,3,0), true);
                EnableAddin(new ActivatorCollection(26, 3, 1), false);
                digit2 = digit2.Substring(1);
            }
            else
            {
                EnableAddin(new ActivatorCollection(26, 3, 0), false);
            }

            // Same for the second string: '/' sets bit 4 and clears bit 2, '.' sets both, and
            // anything else clears bit 4 and leaves bit 2.
            if (digit1.StartsWith("/"))
            {
                EnableAddin(new ActivatorCollection(26, 3, 4), true);
                EnableAddin(new ActivatorCollection(26, 3, 2), false);
                digit1 = digit1.Substring(1);
            }
            else if (digit1.StartsWith("."))
            {
                EnableAddin(new ActivatorCollection(26, 3, 4), true);
                EnableAddin(new ActivatorCollection(26, 3, 2), true);
                digit1 = digit1.Substring(1);
            }
            else
            {
                EnableAddin(new ActivatorCollection(26, 3, 4), false);
            }

            // Checked after the first marker is stripped, so "/4123" sets bit 4, clears bit 2,
            // sets bit 3 and leaves "123" for display 24.
            if (digit1.StartsWith("4"))
            {
                digit1 = digit1.Substring(1);
                EnableAddin(new ActivatorCollection(26, 3, 3), true);
            }
            else
            {
                EnableAddin(new ActivatorCollection(26, 3, 3), false);
            }




            // A string still longer than five characters after stripping sends only its first
            // five.
            DisposePane(23, digit2.PadLeft(5));
            DisposePane(24, digit1.PadLeft(5));

        }

        public void fastProcess()
        {

        }

        /// <summary>
        /// Consumes two-byte reports from the front of the buffer. A byte without both bit 7 and
        /// bit 0 set is dropped on its own, so reading realigns on the next header-shaped byte; a
        /// trailing lone byte stays in the buffer for the next call.
        /// </summary>
        protected override void ingest(List<byte> parentVersion)
        {
            int readIndex = 0;
            // Loops only while a full pair could remain. Example: [0xB3, 0x05, 0x10] handles one
            // pair and keeps 0x10.
            while (parentVersion.Count > readIndex + 1)
            {
                byte header = parentVersion[readIndex++];
                if ((header & 0b10000001) == 0b10000001)
                {
                    byte data = parentVersion[readIndex++];
                    ExitStream(header, data);
                }
            }
            // Removing the consumed bytes only after the loop keeps readIndex pointing into the
            // unchanged list while reading.
            parentVersion.RemoveRange(0, readIndex);
        }

        private void ExitStream(byte parentVersion, byte propStoreLength)
        {
            byte block = (byte)((parentVersion >> 4) & 0b111);
            byte line = (byte)((parentVersion >> 1) & 0b111);
            if (!parentUri.ContainsKey(block))
            {
                parentUri[block] = new Dictionary<byte, byte>();
            }
            // Changes on block 3 lines are written to the console in binary; the first report of a
            // line is not, since there is nothing to compare it with.
            if (block == 3)
            {
                if (parentUri[block].ContainsKey(line))
                {
                    if ((byte)(parentUri[block][line] ^ propStoreLength) != 0)
                    {
                        Console.WriteLine(string.Concat("block ", block, " line ", line, " value ", Convert.ToString(propStoreLength, 2).PadLeft(8, '0')));
                    }
                }
            }
            // Stored before the emergency configuration check below, which reads it back through
            // ShowXmlFile.
            parentUri[block][line] = propStoreLength;

            for (byte bit = 0; bit < 8; bit++)
            {
                if (GenerateImage(block, line, bit))
                {
                    int port = RegisterOutline(block, line, bit);
                    bool released = (propStoreLength & (1 << bit)) == 0;
                    if (versionCollection.ContainsKey(port))
                    {
                        // The first report of a port only records its state; later reports notify
                        // Hal only on a change and only when nextFont is set, sending 1 for a
                        // clear bit and 0 for a set one.
                        if (versionCollection[port] != released && nextFont)
                        {
                            Hal.instance.notifyInput(new HardwareAddress(PcitureInfo.parentNames, firstLock, port, null, null, PackageAttribute.parentVersion), released ? 1 : 0);
                        }
                    }
                    // Recorded in both modes, so getInput answers even when notifications are off.
                    versionCollection[port] = released;
                }
            }

            if (!nextFont)
            {
                var selector = propStoreDisposed[GlobalEntityEnum.emergencyElectricalConfiguration];
                if (ShowXmlFile(selector[0]))
                {
                    logHandle = 0;
                }
                else if (ShowXmlFile(selector[1]))
                {
                    logHandle = 1;
                }
                else if (nodeInitialized)
                {
                    logHandle = 1;
                }
            }

            // The four low bits of this line feed the two DiskScope objects, each call passing
            // true when the bit is now clear; only bits that changed since the previous report are
            // passed on.
            if (block == 3 && line == 7)
            {
                byte changed = (byte)(parentId ^ propStoreLength);
                parentId = propStoreLength;
                if ((changed & 1) != 0)
                {
                    fontHandle.FindSelection(0, (parentId & 1) == 0);
                }
                if ((changed & 2) != 0)
                {
                    fontHandle.FindSelection(1, ((parentId >> 1) & 1) == 0);
                }
                if ((changed & 4) != 0)
                {
                    firstQuery.FindSelection(0, ((parentId >> 2) & 1) == 0);
                }
                if ((changed & 8) != 0)
                {
                    firstQuery.FindSelection(1, ((parentId >> 3) & 1) == 0);
                }
            }
            else if (block == 5 && line == 0)
            {
                userDataMap = propStoreLength;
            }
        }


        /// <summary>
        /// Mappings are accepted and ignored; ports come from RegisterOutline instead.
        /// </summary>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {

        }

        /// <summary>
        /// True when the port's bit was clear in its latest report, null before its line has been
        /// reported.
        /// </summary>
        public bool? getInput(HardwareAddress address)
        {
            if (!versionCollection.ContainsKey(address.port)) return null;
            return versionCollection[address.port];
        }

        /// <summary>
        /// Analog reads are not supported, so any analog mapping to this panel throws when read;
        /// the overload below does the same.
        /// </summary>
        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            throw new NotSupportedException();
        }


        public int? getAnalogInput(HardwareAddress address)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No encoder is read by port; the FCU values reach callers through getGlobalInput instead.
        /// </summary>
        public int? getEncoder(HardwareAddress address)
        {
            return null;
        }

        /// <summary>
        /// LCD content is ignored here because process pulls the display text itself.
        /// </summary>
        public void setOutput(HardwareAddress address, LCDContent value)
        {
        }

        /// <summary>
        /// The colour is ignored; any state but OFF sets the bit.
        /// </summary>
        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            setOutput(address,state != IndicatorState.OFF);
        }

        /// <summary>
        /// Splits the port back into block, line and bit and sets or clears that output bit,
        /// sending the whole line.
        /// </summary>
        public void setOutput(HardwareAddress hw, bool value)
        {
            var ioCollection = FindXmlFile(hw.port);
            EnableAddin(ioCollection, value);
        }

        public void setOutput(HardwareAddress address, double value)
        {
        }

        public static int RegisterOutline(byte parentVersion, byte propStoreLength, byte keywordsMap)
        {
            return (parentVersion<<5) | (propStoreLength << 3) | keywordsMap;
        }

        private static ActivatorCollection FindXmlFile(int parentVersion)
        {
            return new ActivatorCollection((byte)(parentVersion>>5), (byte)((parentVersion>>3)&0b11),
                (byte)(parentVersion&0b111));
        }

        public static bool GenerateImage(byte parentVersion, byte propStoreLength, byte keywordsMap)
        {
            if (parentVersion == 3 && (propStoreLength == 0b10 || propStoreLength == 0b11 || propStoreLength == 0b100 || propStoreLength == 0b101))
            {
                return false;
            }
            if (parentVersion > 3 || propStoreLength > 7)
            {
                return false;
            }

            if (parentVersion == 0 && propStoreLength > 3)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends the ports of one output line, all eight bits when no bit list is given. Here
        /// propStoreLength is the block and keywordsMap the line.
        /// </summary>
        private static void CheckTreeNode(List<int> parentVersion, byte propStoreLength, byte keywordsMap,params int[] dataAvailable)
        {
            IEnumerable<int> versioParentEnumerable;
            if (dataAvailable.Length != 0)
            {
                versioParentEnumerable = dataAvailable;
            }
            else
            {
                versioParentEnumerable = Enumerable.Range(0, 8);
            }

            foreach (var dataIndex in versioParentEnumerable)
            {
                parentVersion.Add(RegisterOutline(propStoreLength, keywordsMap, (byte)dataIndex));
            }
        }

        public static IEnumerable<int> CheckTreeNode()
        {
            var returnData = new List<int>();

            for (byte logTable = 0; logTable < 4; logTable++)
            {
                CheckTreeNode(returnData, 27, logTable);
                CheckTreeNode(returnData, 28, logTable);
                CheckTreeNode(returnData, 29, logTable);
                CheckTreeNode(returnData, 30, logTable);
                CheckTreeNode(returnData, 31, logTable);
            }

            CheckTreeNode(returnData, 26, 0);
            CheckTreeNode(returnData, 26, 1);
            CheckTreeNode(returnData, 26, 2);
            CheckTreeNode(returnData, 25, 3);

            return returnData;
        }

        /// <summary>
        /// Port mode lists the indicator ports as addresses; table mode lists none.
        /// </summary>
        public IEnumerable<CyvoTor.HardwareAddress> getAllIndicator()
        {
            if (!nextFont)
            {
                return new CyvoTor.HardwareAddress[0];
            }
            return from xmlFile in CheckTreeNode()
                   select DeployQueue(xmlFile);
        }

        /// <summary>
        /// Builds the address with the same name and firstLock that ExitStream uses for input
        /// notifications.
        /// </summary>
        private CyvoTor.HardwareAddress DeployQueue(int parentVersion)
        {
            return new CyvoTor.HardwareAddress(PcitureInfo.parentNames, firstLock, parentVersion, null, null, PackageAttribute.parentVersion);
        }

        /// <summary>
        /// One bit address: block, line within the block and bit 0 to 7 within that line's byte.
        /// The same shape serves inputs, checked in parentUri, and outputs, set in urlPosition.
        /// </summary>
        internal sealed class ActivatorCollection
        {
            public byte parentVersion;
            public byte propStoreLength;
            public byte keywordsMap;

            public ActivatorCollection(byte parentVersion, byte propStoreLength, byte keywordsMap)
            {
                this.parentVersion = parentVersion;
                this.propStoreLength = propStoreLength;
                this.keywordsMap = keywordsMap;
            }
        }
    }
}
