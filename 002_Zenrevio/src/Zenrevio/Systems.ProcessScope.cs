/*
 * Sets up the communication subsystem: four pilot transmit toggles grouped into helpers, two line
 * services linked to each other, and a nested tracker of call state for five radio sources. The
 * tracker's FindSelection sets a source's called flag and plays a chime, but only while its
 * failure is not raised and the element taken from DCBus[0] reports active; AddMenu clears the
 * flag. Each source entry registers a switch and an indicator whose callbacks read and reset the
 * same flag.
 */
using CyvoTor;
using System;
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    sealed class ProcessScope : Subsystem
    {
        public LineService[] rmps;
        public Method selcal;
        public SolutionHelper[] ASPs;
        public ISwitch[] ptt;

        public ProcessScope(PathTree parentVersion) : base("communication")
        {
            selcal = new Method(parentVersion);

            ptt = new ISwitch[]{
                new Switch ("rmp1_transmit_toggle_l",GlobalEntityEnum.RMP1_RMP_XMIT_TOGGLE_L, Domain.Communication,"NOT_AVAILABLE","pilotOnly"),
                new Switch ("rmp1_transmit_toggle_r",GlobalEntityEnum.RMP1_RMP_XMIT_TOGGLE_R, Domain.Communication,"NOT_AVAILABLE","pilotOnly"),
                new Switch ("rmp2_transmit_toggle_l",GlobalEntityEnum.RMP2_RMP_XMIT_TOGGLE_L, Domain.Communication,"NOT_AVAILABLE","pilotOnly"),
                new Switch ("rmp2_transmit_toggle_r",GlobalEntityEnum.RMP2_RMP_XMIT_TOGGLE_R, Domain.Communication,"NOT_AVAILABLE","pilotOnly")
            };

            // Helper 0 gets the left toggles of both rmp units (ptt[0], ptt[2]) and helper 1 the
            // right ones; helper 2 is built with no switches.
            ASPs = new SolutionHelper[]{
                new SolutionHelper(0,ptt[0],ptt[2]),
                new SolutionHelper(1,ptt[1],ptt[3]),
                new SolutionHelper(2,null ,null)
            };

            // The first service is built with true and the second with false; both must exist
            // before the cross-links below can be set.
            rmps = new LineService[2] { new LineService(parentVersion, true), new LineService(parentVersion, false) };

            rmps[0].otherSide = rmps[1];
            rmps[1].otherSide = rmps[0];
        }

        public sealed class Method
        {
            /// <summary>
            /// Only COM1, COM2, COM3, CVR and SATCOM get entries, so any other radio ID is ignored
            /// by FindSelection and AddMenu.
            /// </summary>
            public Dictionary<RadioIDEnum, ImageDictionary> dataAvailable = new Dictionary<RadioIDEnum, ImageDictionary>();
            private Element parentVersion;
            private Failure propStoreLength;
            private Audio keywordsMap;
            private PathTree activePath;

            internal Method(PathTree parentVersion)
            {
                activePath = parentVersion;
                dataAvailable[RadioIDEnum.COM1] = new ImageDictionary(this, "vhf1", GlobalEntityEnum.VHF1_SYM_INTERROGATION_MODE, GlobalEntityEnum.VHF1_SYM_REPLY_LIGHT, parentVersion.currentId[RadioIDEnum.COM1]);
                dataAvailable[RadioIDEnum.COM2] = new ImageDictionary(this, "vhf2", GlobalEntityEnum.VHF2_SYM_INTERROGATION_MODE, GlobalEntityEnum.VHF2_SYM_REPLY_LIGHT, parentVersion.currentId[RadioIDEnum.COM2]);
                dataAvailable[RadioIDEnum.COM3] = new ImageDictionary(this, "vhf3", GlobalEntityEnum.VHF3_SYM_INTERROGATION_MODE, GlobalEntityEnum.VHF3_SYM_REPLY_LIGHT, parentVersion.currentId[RadioIDEnum.COM3]);
                dataAvailable[RadioIDEnum.CVR] = new ImageDictionary(this, "cvr", GlobalEntityEnum.SELCAL_CVR, GlobalEntityEnum.SELCAL_CVR_REPLY, parentVersion.currentId[RadioIDEnum.CVR]);
                dataAvailable[RadioIDEnum.SATCOM] = new ImageDictionary(this, "satcom", GlobalEntityEnum.SELCAL_SATCOM, GlobalEntityEnum.SELCAL_SATCOM_REPLY, parentVersion.currentId[RadioIDEnum.SATCOM]);
                // The HILO chime is looked up once here and played on each successful
                // FindSelection.
                keywordsMap = parentVersion.auralWarning.chimes[WindowQueue.ChimesEnum.HILO];
                this.propStoreLength = new Failure("selcal", (GlobalEntityId)null, new ATA(23), Failure.CAT214FWC, "SELCAL FWC", Failure.SELCAL_FWC, new FailGroupEnum[1]);
                this.parentVersion = parentVersion.electrical.DCBus[0];
            }

            /// <summary>
            /// Shared gate: FindSelection uses it to accept a call, and each indicator callback
            /// uses it to drop a call already set.
            /// </summary>
            private bool BatchBuildStub { get { return !this.propStoreLength.failed && this.parentVersion.isActive(); } }

            /// <summary>
            /// Returns false for an unknown radio or a closed gate. Otherwise it returns true and
            /// plays the chime even when the flag was already set, so two calls in a row play it
            /// twice.
            /// </summary>
            public bool FindSelection(RadioIDEnum parentVersion)
            {
                if (this.dataAvailable.ContainsKey(parentVersion) && this.BatchBuildStub)
                {
                    if (!this.dataAvailable[parentVersion].called)
                    {
                        this.dataAvailable[parentVersion].called = true;
                    }

                    this.keywordsMap.play(1);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Clears the flag without checking the gate; an unknown radio is silently ignored.
            /// </summary>
            internal void AddMenu(RadioIDEnum parentVersion)
            {
                if (this.dataAvailable.ContainsKey(parentVersion))
                {
                    if (this.dataAvailable[parentVersion].called)
                    {
                        this.dataAvailable[parentVersion].called = false;
                    }
                }
            }

            public sealed class ImageDictionary
            {
                private QueueConverter parentVersion;
                private Boolean propStoreLength = false;

                internal ImageDictionary(Method parentVersion, string propStoreLength, GlobalEntityEnum keywordsMap, GlobalEntityEnum dataAvailable, QueueConverter activePath)
                {
                    this.parentVersion = activePath;
                    // The callback acts only on a real change (d != q) to the value 1. For
                    // example, 0 to 1 clears a pending call, while 1 to 0 leaves it.
                    new Switch("INTERROGATE_" + propStoreLength + "_CHANNEL", keywordsMap, Domain.Communication, delegate (int d, int q) { if (d != q) { if (called) { if (q == 1) { called = false; } } } }, "NOT_AVAILABLE", "pilotOnly");
                    // Evaluating the light clears a pending call once the gate closes, so it stays
                    // OFF after the gate reopens until FindSelection runs again.
                    new Indicator(("INTERROGATE_" + propStoreLength + "_selcal"), dataAvailable, Domain.Communication, delegate { if (called) { if (!parentVersion.BatchBuildStub) { called = false; } } return called == false ? IndicatorState.OFF : IndicatorState.BRIGHT; });
                }

                /// <summary>
                /// The flag starts false.
                /// </summary>
                public Boolean called { get { return propStoreLength; } set { propStoreLength = value; } }
            }
        }
    }
}
