/*
 * Pairs a target ElementLinkBase with a parameterless condition and records every new trigger in a
 * static list. Initialize and Evaluate do no work themselves: each fetches a handler from
 * Module1.Invoke by numeric key, casts it to a private delegate type and calls it, with Evaluate
 * passing the trigger itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using System.ServiceModel;
using AlteLin;
using Phidgets.Events;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class ConditionalTrigger : ElementLink
    {
        public delegate Boolean TriggerCondition();

        private ElementLinkBase target;
        bool fired;
        private TriggerCondition condition;
        /// <summary>
        /// Shared by all instances. Each constructor call appends to it, and nothing in this class
        /// removes entries.
        /// </summary>
        private static List<ConditionalTrigger> triggers = new List<ConditionalTrigger>();

        public static void Initialize()
        {
            (Module1.Invoke.Invoke(13371) as ConditionalTrigger.InitializeHandler)();
        }

        public ConditionalTrigger(ElementLinkBase target, TriggerCondition condition)
        {
            this.target = target;
            this.condition = condition;
            triggers.Add(this);
        }

        private void Evaluate()
        {
            (Module1.Invoke.Invoke(13372) as ConditionalTrigger.CallbackHandler)(this);
        }

        private delegate void InitializeHandler();
        private delegate void CallbackHandler(ConditionalTrigger trigger);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFired()
        {
            return fired;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementLinkBase GetTarget()
        {
            return target;
        }
    }
}
