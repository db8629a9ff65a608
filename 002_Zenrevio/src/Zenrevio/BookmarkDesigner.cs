/*
 * Tracks one caution group. Conditions register into a list, and optional pairings decide whether
 * an active condition may light the group. A yellow group light fast-blinks while the group is
 * active or a light test runs. Changes arrive through processCondition, which hands them to the
 * shared TemplateStack; that calls LoadMethod back and then rereads CheckActivator. AddMenu clears
 * the group on reset, and InsertNode recomputes it on recall, when pairings are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class BookmarkDesigner : IndicatorWarningGroup
    {
        private Indicator led;
        private bool active;

        private bool returned;
        private List<ICondition> components;
        /// <summary>
        /// Pairing map filled by FindSelection. A key with a null value marks a condition that
        /// cannot light the group alone, except on recall.
        /// </summary>
        private Dictionary<ICondition, ICondition> parents;


        public BookmarkDesigner(string name, GlobalEntityEnum repoIndex)
        {

            parents = new Dictionary<ICondition, ICondition>();
            components = new List<ICondition>();

            led = new Indicator("Master Caution Group Light - " + name,
                StubDesigner.DisableDisk(repoIndex),
                BeldaLor.Domain.Warning,
                CheckBoxScanning, BeldaLor.IndicatorColor.YELLOW);
            led.lightTestInhibit = true;
        }

        public bool BatchBuildStub
        {
            get { return active || TemplateStack.instance.lightTest; }
        }

        public override void processCondition(ICondition condition)
        {
            TemplateStack.instance.DetachProject(condition);
        }

        public void FindSelection(ICondition child, ICondition parent)
        {
            // Stores the link both ways, so FindSelection(A, B) makes A need B and B need A; with
            // a null parent only A gets an entry.
            parents[child] = parent;
            if (parent!=null)
            {
                parents[parent] = child;
            }
        }

        public override void registerCondition(ICondition condition)
        {
            components.Add(condition);
        }

        public void AddMenu()
        {
            active = false;
            returned = false;
        }

        private bool SearchConnection()
        {
            return components.Any(IsConditionActive);
        }


        /// <summary>
        /// Example: A is paired with B and becomes active while B is inactive, so active becomes
        /// false; once B turns active, B's own update sets active true. When a condition clears,
        /// the group stays lit until no registered condition still qualifies.
        /// </summary>
        public void LoadMethod(ICondition condition)
        {
            if (condition.isACtive())
            {
                bool hasParent = parents.ContainsKey(condition);
                if (hasParent && parents[condition] != null)
                {
                    var parent = parents[condition];
                    active = parent.isACtive();
                }
                else
                {
                    // An unpaired condition lights the group; a key with a null value leaves it
                    // off.
                    active = !hasParent;
                }
            }
            else
            {
                if (!SearchConnection())
                {
                    active = false;
                }
            }
        }

        public bool CheckActivator()
        {
            return active;
        }

        public void InsertNode()
        {
            returned = true;
            active = SearchConnection();
        }

        private IndicatorState CheckBoxScanning()
        {
            if (BatchBuildStub)
            {
                return IndicatorState.FASTBLINK;
            }
            return IndicatorState.OFF;
        }

        private bool IsConditionActive(ICondition condition)
        {
            if (!condition.isACtive())
            {
                return false;
            }
            // On recall any active condition qualifies, pairings aside.
            if (returned)
            {
                return true;
            }
            if (!parents.ContainsKey(condition))
            {
                return true;
            }
            var parent = parents[condition];
            if (parent == null)
            {
                return false;
            }
            return parent.isACtive();
        }
    }
}
