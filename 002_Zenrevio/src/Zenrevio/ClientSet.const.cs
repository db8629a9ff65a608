/*
 * Each class here is a condition check derived from MenuEventArgs. IncreaseQueue reads live
 * aircraft state through PathTree.EditClient, such as radio altitude, vertical speed, gear and
 * ground state, or it reads the TCAS data on AssistantContext.instance, and returns whether the
 * condition holds now. Several classes keep latches or snapshots between calls, so their result
 * depends on the order of calls, and QuoteImage clears some of that state. Some classes also
 * override ProcessDirectory with a second test built from the same data. Classes constructed with
 * an ISwitch return false from IncreaseQueue while that switch reports state 1.
 */
using System;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Keeps an ISwitch and an armed flag. It fires on a descent below 500 ft only if radio
    /// altitude has gone above 700 since the last QuoteImage.
    /// </summary>
    sealed class ClientCollection : MenuEventArgs
    {
        public ClientCollection(ISwitch logicalEngine) : base(Constants.CONST_737_STARTERS_ABOVE_40, Constants.CONST_737_STARTERS_BELOW_40, 14)
        {
            sw = logicalEngine;
        }

        /// <summary>
        /// Clears the armed flag, so the check stays silent until radio altitude again exceeds 700.
        /// </summary>
        internal override void QuoteImage()
        {
            above40 = false;
        }

        ISwitch sw;

        /// <summary>
        /// Fires only when all of these hold: the flag is armed, eoiTimerRunning is false, radio
        /// altitude is from 30 to 500 inclusive, ChangeStore is below 0.35, the aircraft is not on
        /// ground and vertical speed is zero or negative. Example: after passing 800 ft, a reading
        /// of 400 ft at -300 with ChangeStore 0.2 and the timer stopped returns true, and the same
        /// readings at 520 ft return false.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            double radioAlt = PathTree.EditClient.getRadioAlt;
            double verticalSpeed = PathTree.EditClient.verticalSpeed;
            // Latches on: once set, only QuoteImage clears it, so dropping back below 700
            // keeps it armed.
            if (radioAlt > 700)
            {
                above40 = true;
            }

            // The switch test comes after the latch, so passing 700 ft while suppressed still arms
            // the check.
            if (sw.getState() == 1)
            {
                return false;
            }

            if (above40 && (!PathTree.EditClient.eoiTimerRunning() && radioAlt <= 500 && PathTree.EditClient.ChangeStore < 0.35 && !PathTree.EditClient.onGround && radioAlt >= 30 && verticalSpeed <= 0))
            {
                return true;
            }

            return false;

        }

        private bool above40 = false;


    }

    sealed class ViewStack : MenuEventArgs
    {
        public ViewStack(string _name, string _message, int priority) : base(_name, _message, priority)
        {
        }

        /// <summary>
        /// CloneDisk is evaluated first in IncreaseQueue, so every call writes this field through
        /// the out parameter, even when the one-shot flag then makes the result false.
        /// </summary>
        private float startValue;

        /// <summary>
        /// Fires while CloneDisk reports true and the one-shot flag is clear; startValue is filled
        /// by the same call and handed out by FreeNode.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            return PathTree.EditClient.CloneDisk(out startValue) && !finished;
        }


        internal override float FreeNode()
        {
            return startValue;
        }

        /// <summary>
        /// Rearms the one-shot, so the next true from CloneDisk fires again.
        /// </summary>
        internal override void QuoteImage()
        {
            finished = false;
        }

        private bool finished = false;

        /// <summary>
        /// Only state 1 sets the one-shot flag; QuoteImage is the only place that clears
        /// it.
        /// </summary>
        private void timeUp(int _t, int _s)
        {
            if (_s == 1)
            {
                finished = true;
            }
        }

        /// <summary>
        /// Behaves like timeUp: the first argument is ignored and only state 1 sets the flag.
        /// </summary>
        private void timeDown(int _t, int _s)
        {
            if (_s == 1)
            {
                finished = true;
            }
        }
    }

    sealed class MethodSettings : MenuEventArgs
    {
        public MethodSettings(ISwitch logicalEngine) : base(Constants.CONST_737_DECABUS_ABOVE_40, Constants.CONST_737_DECABUS_BELOW_40, 16)
        {
            this.sw = logicalEngine;
        }

        /// <summary>
        /// Returns false while the switch is at 1 or radio altitude is above 2500. Otherwise the
        /// sink limit grows by 1.6 per foot above 50. At 1050 ft the limit is 2600, so vertical
        /// speed must be below -2600. At 50 ft the limit is 1000, and below that it shrinks, e.g.
        /// to 920 at 0 ft.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            if (sw.getState() == 1)
                return false;
            double radioAlt = PathTree.EditClient.getRadioAlt;
            if (radioAlt > 2500)
                return false;
            double threshholdVs = 1000 + (radioAlt - 50) * 1.6;
            return (PathTree.EditClient.verticalSpeed < -threshholdVs);
        }


        private ISwitch sw;
        
    }

    sealed class PcitureEditor : MenuEventArgs
    {
        public PcitureEditor(ISwitch logicalEngine) : base(Constants.CONST_737_EMERG_LOW_ELECTRONIC_ABOVE_40, Constants.CONST_737_EMERG_LOW_ELECTRONIC_BELOW_40, 2)
        {
            this.sw = logicalEngine;
        }

        internal override bool IncreaseQueue()
        {
            if (sw.getState() == 1)
                return false;
            double radioAlt = PathTree.EditClient.getRadioAlt;
            if (radioAlt > 2500)
                return false;
            // Same shape as MethodSettings with larger numbers: at 1050 ft the limit is 1500 +
            // 1000 * 2.2 = 3700. For any non-negative radio altitude this limit exceeds the
            // MethodSettings one, so this check needs a steeper descent.
            double threshholdVs = 1500 + (radioAlt - 50) * 2.2;
            return (PathTree.EditClient.verticalSpeed < -threshholdVs);
        }

        /// <summary>
        /// Always returns 2.
        /// </summary>
        internal override float FreeNode()
        {
            return 2f;
        }

        ISwitch sw;
    }
    sealed class OptionsTable : MenuEventArgs
    {
        public OptionsTable(ISwitch logicalEngine) : base(Constants.CONST_737_APU_FIRE_HANDLE_ABOVE_40, Constants.CONST_737_APU_FIRE_HANDLE_BELOW_40, 17)
        {
            this.sw = logicalEngine;
        }

        /// <summary>
        /// Above 1500 ft radio altitude, all state resets and the check returns false. Lower down,
        /// the runway latch sets once radio altitude is under 245 with gear down and ExtractIcon
        /// true. The arm flag sets once the aircraft is on ground or that latch is set. Both flags
        /// stay set until the next pass above 1500 ft.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            double radio = PathTree.EditClient.getRadioAlt;
            if (radio > 1500)
            {
                above40 = false;
                rwyModeOver = false;
                maxAltitude = null;
                return false;
            }

            if (!rwyModeOver)
                rwyModeOver = radio < 245 && PathTree.EditClient.gearDown && PathTree.EditClient.ExtractIcon();

            if (!above40)
                above40 = PathTree.EditClient.onGround || rwyModeOver;

            if (!above40)
                return false;

            if (sw.getState() == 1)
                return false;

            if (radio < 30)
                return false;

            // No callout while gear is down and ExtractIcon is true, matching the condition that
            // arms the approach latch.
            if (PathTree.EditClient.gearDown && PathTree.EditClient.ExtractIcon())
                return false;

            double alt = PathTree.EditClient.altitude;

            // Tracks the highest altitude seen while armed. A new high, or the first reading after
            // a reset, is recorded and returns false.
            if (maxAltitude == null || alt > maxAltitude)
            {
                maxAltitude = alt;
                return false;
            }

            // The allowed loss is 65 at or above 700 ft radio altitude and shrinks by 1 per 10 ft
            // below that, reaching 0 at 50 ft. Example: at 400 ft the allowance is 65 - 30 = 35,
            // so a drop of more than 35 from the recorded high returns true. Below 50 ft any drop
            // does.
            double toCheck = 100 - 35;
            if (radio < 700)
                toCheck = toCheck - Math.Min(((700 - radio) / 10), 65);
            if ((maxAltitude - alt) > toCheck)
                return true;

            return false;
        }

        /// <summary>
        /// Only the recorded high is cleared here; the arm flags stay set until radio altitude
        /// exceeds 1500.
        /// </summary>
        internal override void QuoteImage()
        {
            base.QuoteImage();
            maxAltitude = null;
        }

        bool above40 = false;
        bool rwyModeOver = false;
        double? maxAltitude = null;
        ISwitch sw;
    }

    internal sealed class ActivityType : MenuEventArgs
    {

        /// <summary>
        /// weight holds the last result of ToggleStub. isAltSet is a one-shot latch that blocks
        /// repeat firing.
        /// </summary>
        private Weight? weight;
        private bool isAltSet;

        public ActivityType() : base(Constants.CONST_737_INVALID_AIRSPEED_3_ABOVE_40, Constants.CONST_737_INVALID_AIRSPEED_3_BELOW_40, 15)
        {
            this.isAltSet = false;
        }

        /// <summary>
        /// Depends on cockpit setup item 24 being set to 1.
        /// </summary>
        internal override bool ViewResource
        {
            get
            {
                return OptionsOptions.DetachPciture.OrderMenuItem((CockpitSetupItemsEnum)24) == 1;
            }
        }

        /// <summary>
        /// Builds a band from DetachMethod using the takeoff config and the weight in kg divided by
        /// 1000, once with HideAssistant and once with 1.3. The alert point sits two thirds of the
        /// way up the band: a minimum of 120 and a maximum of 150 give 120 + 10 * 2 = 140. Returns
        /// false when there is no weight.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            weight = PathTree.EditClient.navigation.fms.ToggleStub();
            if (weight == null)
                return false;
            int takeoffConfig = PathTree.EditClient.IncreaseDirectory();
            double minV1EQV2 = PackageDictionary.DetachMethod(takeoffConfig, weight.Value.kg / 1000.0, PathTree.EditClient.HideAssistant);
            double maxV1EQV2 = PackageDictionary.DetachMethod(takeoffConfig, weight.Value.kg / 1000.0, 1.3);
            double alertingPointV1EQV2 = minV1EQV2 + ((maxV1EQV2 - minV1EQV2) / 3.0) * 2.0;
            // The latch rearms only after DisableDisk()[0] exceeds the top of the band.
            if (isAltSet)
            {
                if (PathTree.EditClient.navigation.adirs.airdata.DisableDisk()[0] > maxV1EQV2)
                {
                    isAltSet = false;
                }
            }

            // When airborne and not latched, either of the first two DisableDisk entries falling
            // below the alert point fires once and sets the latch.
            if (!PathTree.EditClient.onGround && !isAltSet)
            {
                if (PathTree.EditClient.navigation.adirs.airdata.DisableDisk()[0] < alertingPointV1EQV2 || PathTree.EditClient.navigation.adirs.airdata.DisableDisk()[1] < alertingPointV1EQV2)
                {
                    isAltSet = true;
                    return true;
                }
            }

            return false;
        }
    }

    sealed class EditorTable : MenuEventArgs
    {
        public EditorTable(string _name, string _message, SolutionContext.PWSAlert alt) : base(_name, _message, 1)
        {
            alertName = alt;
        }

        internal override bool CopyImage()
        {
            return true;
        }

        /// <summary>
        /// Fires while SolutionContext.managerLength equals this instance's alert value and
        /// peak10Miles is false.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            if (SolutionContext.managerLength == alertName)
                return !PathTree.EditClient.peak10Miles();

            return false;
        }

        /// <summary>
        /// Becomes true once managerLength moves to another value, even if peak10Miles alone had
        /// already turned the check false.
        /// </summary>
        internal override bool ProcessDirectory()
        {
            return SolutionContext.managerLength != alertName;
        }

        internal override bool ViewResource
        {
            get
            {
                return DiskSet.instance.rd || DiskSet.instance.commercial;
            }
        }

        private SolutionContext.PWSAlert alertName;
    }

    class BitmapResolver : MenuEventArgs
    {
        public BitmapResolver(string _name, string _message, TCASRAEnum _ra) : base(_name, _message, 22)
        {
            ra = _ra;
        }

        /// <summary>
        /// Returns false when there is no TCAS data, when the RA differs from this instance's
        /// value, or when radio altitude is 500 or less.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            TCASData tcasData = AssistantContext.instance.tcasData;
            if (tcasData != null)
            {
                if (tcasData.ra == ra) return PathTree.EditClient.getRadioAlt > 500;
            }

            return false;
        }

        /// <summary>
        /// Calls the virtual IncreaseQueue, so a subclass that overrides only IncreaseQueue changes
        /// this result too. QueueManager overrides both methods.
        /// </summary>
        internal override bool ProcessDirectory()
        {
            return !(IncreaseQueue());
        }

        TCASRAEnum ra;
    }

    sealed class WindowSet : MenuEventArgs
    {
        public WindowSet() : base(Constants.CONST_737_WINDOW_HEAT_21_ABOVE_40, Constants.CONST_737_WINDOW_HEAT_21_BELOW_40, 22)
        {
        }

        /// <summary>
        /// Red entries set the flag but return false. After that, every call without red entries,
        /// or without TCAS data, returns true, since nothing in this class clears the flag.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            TCASData tcasData = AssistantContext.instance.tcasData;
            if (tcasData != null)
            {
                if (tcasData.red.Length != 0)
                {
                    triggered = true;
                    return false;
                }
            }
            return triggered;
        }

        /// <summary>
        /// True while any red entries exist.
        /// </summary>
        internal override bool ProcessDirectory()
        {
            TCASData tcasData = AssistantContext.instance.tcasData;
            if (tcasData != null)
            {
                return tcasData.red.Length != 0;
            }

            return false;
        }


        private bool triggered = false;
    }

    sealed class QueueManager : BitmapResolver
    {
        /// <summary>
        /// Passes RA value 1 to the base, but its own IncreaseQueue neither compares the RA nor
        /// checks radio altitude.
        /// </summary>
        public QueueManager() : base(Constants.CONST_737_ATC_TCAS_1_ABOVE_40, Constants.CONST_737_ATC_TCAS_1_BELOW_40, (TCASRAEnum)1)
        {
        }

        /// <summary>
        /// Snapshot of amber plus red counts taken when firing, used by ProcessDirectory to see growth.
        /// </summary>
        internal override bool IncreaseQueue()
        {
            before = getActiveAlerts();
            return getNbAmberAlerts() > 0;
        }

        private int getNbAmberAlerts()
        {
            TCASData tcasData = AssistantContext.instance.tcasData;
            if (tcasData == null)
                return 0;
            return tcasData.amber.Length;
        }

        private int getActiveAlerts()
        {
            TCASData tcasData = AssistantContext.instance.tcasData;
            if (tcasData == null)
                return 0;
            return tcasData.amber.Length + tcasData.red.Length;
        }

        /// <summary>
        /// True when no amber or red entries remain, or when their total has risen since the last
        /// IncreaseQueue. Example: with a snapshot of 2, a current total of 3 gives true and 2
        /// gives false.
        /// </summary>
        internal override bool ProcessDirectory()
        {
            if (getActiveAlerts() == 0)
                return true;
            return getActiveAlerts() > before;
        }

        int before = 0;
    }
}
