using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A preset cockpit state: the switch positions and powered buses it requires, on top of those
    /// of its parent state (a condition of the child on the same switch replaces the parent's).
    /// </summary>
    public abstract class CockpitState
    {
        /// <summary>The presets the instructor chooses among (BuilderList maps each to its preset).</summary>
        public enum CockpitStateEnum
        {
            cockpitViewElectricNormal,
            cockpitView_Elec_Transfer,
            electricComponentOff,
            EvacuationView,
            normalWithNavlight_off
        }

        /// <summary>The preset the cockpit is to be brought to.</summary>
        public static CockpitStateEnum currentState;

        protected CockpitState parent;
        private readonly List<StateCondition> conditions = new List<StateCondition>();

        public void add(StateCondition condition)
        {
            conditions.Add(condition);
        }

        /// <summary>The names of the presets.</summary>
        public static string[] getPhases()
        {
            return Enum.GetNames(typeof(CockpitStateEnum));
        }

        /// <summary>What is not yet as this state requires, one line a switch or bus.</summary>
        public IEnumerable<string> getState()
        {
            return allConditions().Where(c => !c.isMet()).Select(c => c.ToString());
        }

        private IEnumerable<StateCondition> allConditions()
        {
            var seen = new HashSet<object>();
            for (CockpitState state = this; state != null; state = state.parent)
                foreach (StateCondition condition in state.conditions)
                    if (seen.Add(condition.key))
                        yield return condition;
        }
    }

    /// <summary>One requirement of a cockpit state.</summary>
    public abstract class StateCondition
    {
        /// <summary>What the condition is on; a child state's condition replaces its parent's on the same key.</summary>
        internal abstract object key { get; }

        public abstract bool isMet();
    }

    /// <summary>A switch in a given position.</summary>
    public class SwitchCondition : StateCondition
    {
        private readonly GlobalEntityId entity;
        private readonly int state;

        public SwitchCondition(GlobalEntityId entity, int state)
        {
            this.entity = entity;
            this.state = state;
        }

        internal override object key => entity;

        private Switch element => IOElement.byEntity(entity) as Switch;

        /// <summary>A switch the program does not hold cannot be set, so it counts as met.</summary>
        public override bool isMet()
        {
            return element == null || element.getState() == state;
        }

        public override string ToString()
        {
            Switch sw = element;
            return sw.getName() + ": " + (state < sw.states.Length ? sw.states[state] : state.ToString());
        }
    }

    /// <summary>A bus that has power.</summary>
    public class BusCondition : StateCondition
    {
        private readonly Bus bus;

        public BusCondition(Bus bus)
        {
            this.bus = bus;
        }

        internal override object key => bus;

        public override bool isMet()
        {
            return bus.isActive();
        }

        public override string ToString()
        {
            return bus.Name + ": powered";
        }
    }
}
