/*
 * Singleton warning system that owns one caution group per warning group value. It also owns the
 * captain and first-officer master caution and warning buttons and lights, two recall buttons, a
 * fire bell and a bell cutout switch. Conditions reach their group through SearchDomain by their
 * getWarningGroup value, and every state change, reset or recall ends in InsertEditor, which
 * caches whether any group is active for the master caution lights. Fire handling is separate:
 * ExitStub latches fireNotified, which drives the bell, while the master warning lights follow the
 * fire state directly until cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    // i.e. FWS
    internal sealed class TemplateStack : Subsystem
    {
        #region Declaration

        #region Private
        private static TemplateStack _warning;
        private Dictionary<warningGroupEnum, BookmarkDesigner> warningGroups;
        /// <summary>
        /// True after a recall release, false after a master caution reset.
        /// </summary>
        public bool onRecall;
        private bool fireNotified;
        private ISwitch[] recallSwitches;
        /// <summary>
        /// Cached result of InsertEditor. CheckCaution reads this instead of polling the groups, so
        /// the light changes only when InsertEditor runs.
        /// </summary>
        private bool masterCautionActive; 

        private bool fireCancelled;

        private Audio fireAudio;
        public DomainCollection gearWarning;
        /// <summary>
        /// While at state 1 this silences the bell in DisposeMenuItem, and a change to state 1 also
        /// sets fireCancelled through FireBellCut.
        /// </summary>
        private Switch bellCutoutSwitch; 

        #endregion //Private
        #endregion //Declaration

        #region Construction

        private TemplateStack()
            : base("ATC_FWC")
        {
            warningGroups = new Dictionary<warningGroupEnum, BookmarkDesigner>();
            recallSwitches = new ISwitch[2];

            // DisposeMenuItem is the condition delegate handed to the bell audio.
            fireAudio = new Audio("FireBell.png", "7470.wav", true, DisposeMenuItem, true);

            // Each group is keyed by its enum value and named after it; NONE and any value without
            // a case get no group.
            foreach (warningGroupEnum group in Enum.GetValues(typeof(warningGroupEnum)))
            {
                switch (group)
                {
                    case warningGroupEnum.AIR_COND:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.AIR_COND_indexValue);
                        break;
                    case warningGroupEnum.ANTI_ICE:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.ANTI_ICE_indexValue);
                        break;
                    case warningGroupEnum.APU:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.APU_indexValue);
                        break;
                    case warningGroupEnum.DOORS:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.DOORS_indexValue);
                        break;
                    case warningGroupEnum.ELEC:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.ELEC_indexValue);
                        break;
                    case warningGroupEnum.ENG:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.ENG_indexValue);
                        break;
                    case warningGroupEnum.FLT_CONT:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.FLT_CONT_indexValue);
                        break;
                    case warningGroupEnum.FUEL:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.FUEL_indexValue);
                        break;
                    case warningGroupEnum.HYD:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.HYD_indexValue);
                        break;
                    case warningGroupEnum.IRS:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.IRS_indexValue);
                        break;
                    case warningGroupEnum.OVERHEAD:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.OVERHEAD_indexValue);
                        break;
                    case warningGroupEnum.OVHT_DET:
                        warningGroups[group] = new BookmarkDesigner(group.ToString(), GlobalEntityEnum.OVHT_DET_indexValue);
                        break;
                    case warningGroupEnum.NONE:
                    default:
                        continue;
                }
            }

            bellCutoutSwitch = new Switch("CPT Engine Fire Warning Switch",
                StubDesigner.DisableDisk(GlobalEntityEnum.FIRE_BTN_BELL_CUTOUT_indexValue),
                BeldaLor.Domain.Fire,
                FireBellCut, new string[] { "ON", "OFF" });

            // i is 1 for the captain side and 2 for the first officer side. Of these controls only
            // the recall switches are stored, since lightTest reads their state.
            for (int i = 1; i <= 2; i++)
            {
                GlobalEntityEnum notifieCaption = i == 1 ? GlobalEntityEnum.MASTER_CAUTION_CAPT_indexValue : GlobalEntityEnum.MASTER_CAUTION_FO_indexValue;
                GlobalEntityEnum notifieWarning = i == 1 ? GlobalEntityEnum.MASTER_WARNING_CAPT_indexValue : GlobalEntityEnum.MASTER_WARNING_FO_indexValue;
                GlobalEntityEnum warningButton = i == 1 ? GlobalEntityEnum.MASTER_WARNING_BTN_CAPT_indexValue : GlobalEntityEnum.MASTER_WARNING_BTN_FO_indexValue;
                GlobalEntityEnum cautionButton = i == 1 ? GlobalEntityEnum.MASTER_CAUTION_BTN_CAPT_indexValue : GlobalEntityEnum.MASTER_CAUTION_BTN_FO_indexValue;
                GlobalEntityEnum btnRecall = i == 1 ? GlobalEntityEnum.RECALL_BTN_CAPT_indexValue : GlobalEntityEnum.RECALL_BTN_FO_indexValue;

                new Switch("Master Caution " + i, 
                    StubDesigner.DisableDisk(cautionButton),
                    BeldaLor.Domain.Warning, ResetClicked,
                    new string[] { "ON", "OFF" });


                recallSwitches[i - 1] = new Switch("Recall " + i, 
                    StubDesigner.DisableDisk(btnRecall),
                    BeldaLor.Domain.Warning, RecallClicked,
                    new string[] { "ON", "OFF" });

                new Indicator("Master Caution " + i,
                    StubDesigner.DisableDisk(notifieCaption),
                    BeldaLor.Domain.Warning,
                    CheckCaution, BeldaLor.IndicatorColor.YELLOW).lightTestInhibit = true;

                new Switch("Master Warning " + i, 
                    StubDesigner.DisableDisk(warningButton),
                    BeldaLor.Domain.Warning, CautionClicked,
                    new string[] { "ON", "OFF" });

                new Indicator("Master Warning " + i,
                    StubDesigner.DisableDisk(notifieWarning),
                    BeldaLor.Domain.Warning,
                    CheckWarning, BeldaLor.IndicatorColor.RED).lightTestInhibit = true;

            }
        }
        #endregion //Construction

        #region Properties
        public static TemplateStack instance
        {
            get
            {
                // Lazy creation on first access; the constructor builds every switch and light, so
                // the first read of instance also creates them.
                if (_warning == null)
                {
                    _warning = new TemplateStack();
                }
                return _warning;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for NONE, since the constructor creates no group for it.
        /// </summary>
        public static BookmarkDesigner SearchDomain(warningGroupEnum version)
        {
            return instance.warningGroups[version];
        } 
        #endregion


        #region Methods


        /// <summary>
        /// With a fire or fire test present and AttachRegistry false, fireNotified is set and
        /// fireCancelled is kept, so a cancelled bell stays silent. Otherwise both flags are
        /// cleared, so the next fire rings again.
        /// </summary>
        public void ExitStub()
        {
            if (PathTree.EditClient.fire.hasFire ||
                PathTree.EditClient.fire.test)
            {
                if (!PathTree.EditClient.fire.AttachRegistry())
                {
                    if(!fireNotified)
                    {
                        fireNotified=true;
                    }
                    return;
                }
            }
            fireCancelled=false;
            if (fireNotified)
            {
                fireNotified = false;
            }
           
        }

        private void InsertEditor()
        {
            // Any active group lights both master caution lights.
            masterCautionActive = warningGroups.Values.Any(g=>g.CheckActivator());
        }

        public bool lightTest
        {
            get
            {
                // Either recall button at state 1, or the global light test, counts as a light
                // test, which also blinks every group light through BatchBuildStub.
                return recallSwitches[0].getState() == 1||
                    recallSwitches[1].getState() == 1 ||
                    IOElement.lightTest;
            }
        }

        public void GenerateFile(ICondition version)
        {
            GenerateFile(version, null);
        }

        /// <summary>
        /// Pairs a condition with a partner in its own group. The one-argument overload passes
        /// null, so that condition cannot light the group except on recall.
        /// </summary>
        public void GenerateFile(ICondition version, ICondition parent)
        {
            SearchDomain(version.getWarningGroup()).FindSelection(version, parent);
        }

        /// <summary>
        /// Master caution reset: every group goes dark and stops ignoring pairings, then the cache
        /// is refreshed.
        /// </summary>
        public void HideAssistant()
        {
            foreach (warningGroupEnum s in warningGroups.Keys)
            {
                warningGroups[s].AddMenu();
            }
      
            onRecall = false;
            InsertEditor();
        }
        /// <summary>
        /// Recall: every group sets its returned flag and relights if any registered condition is
        /// active, pairings aside.
        /// </summary>
        public void UnregisterAddin()
        {
            foreach (warningGroupEnum s in warningGroups.Keys)
            {
                warningGroups[s].InsertNode();
            }
           
            onRecall = true;
            InsertEditor();
        }

        /// <summary>
        /// Entry point from BookmarkDesigner.processCondition. The group updates its active flag
        /// before the cache is refreshed, so the master caution follows the change in the same
        /// call.
        /// </summary>
        public void DetachProject(ICondition version)
        {
            SearchDomain(version.getWarningGroup()).LoadMethod(version);
            InsertEditor();
        }

        public void RegisterOptions(ICondition version)
        {
            SearchDomain(version.getWarningGroup()).registerCondition(version);
        }
        #endregion

        #region Method Handling

        private bool DisposeMenuItem()
        {
            // The bell rings only while a fire is latched, not cancelled by a master warning or
            // bell-cut press, and the cutout switch is not at state 1.
            return fireNotified && !fireCancelled &&
                bellCutoutSwitch.getState() != 1;
        }

        private void FireBellCut(int index, int state)
        {
            if (state == 1)
            {
                fireCancelled = true;
            }
        }

        private void ResetClicked(int index, int state)
        {
            if (state == 1)
            {
                HideAssistant();
            }
        }


        private void RecallClicked(int index, int state)
        {
            // Recall acts on release (state 0), while reset acts on press (state 1).
            if (state == 0)
            {
                UnregisterAddin();
            }
        }

        private IndicatorState CheckCaution()
        {
            if (masterCautionActive || lightTest)
            {
                return IndicatorState.FASTBLINK;
            }

            return IndicatorState.OFF;
        }

        private void CautionClicked(int index, int state)
        {
            // The master warning button cancels fire alerts: CheckWarning turns off and the bell
            // stops until ExitStub clears fireCancelled.
            if (state == 1)
            {
                fireCancelled = true;
            }
        }

        private IndicatorState CheckWarning()
        {
            // Unlike the caution lights, this reads the fire state directly, so it turns off as
            // soon as the fire and test clear, without waiting for ExitStub.
            if (!fireCancelled && 
                ((PathTree.EditClient.fire.hasFire) ||
                (PathTree.EditClient.fire.test)))
            {
                return IndicatorState.FASTBLINK;
            }

            return IndicatorState.OFF;
        } 
         #endregion //Method Handling
    }
}
