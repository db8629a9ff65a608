/*
 * Extends ScheduledActivity with a target element and passes every constructor argument through
 * unchanged. Only the readiness rule changes: while the target is enabled, readiness needs a
 * specific subtype, an enabled first child, this element not enabled, and no entry in an outside
 * list that meets both of two thresholds; otherwise the base rule applies.
 */
using BeldaLor;
using BeldaLor.Input;
using System;
using System.Linq;
using System.Security;


namespace AlteLin
{
    public class TargetedActivity : ScheduledActivity
    {
        public Element target;

        public override bool IsReady
        {
            get
            {
                // The target must not be null, and in this branch Children2 must hold at least one
                // element, since both are read without checks.
                if (target.IsEnabled())
                    return this is _aK0a0pRJOSmSHUFAAGZvmylKv7X &&
                        Children2[0].IsEnabled() && !this.IsEnabled() && _EX51gkr00hL0KIjiLXbsGlnTzpF.
                        _AfraMm32TByLz4ftlancC9FB4QC().Where(r => r._HPwJR38zK0DiIiNOfoNIVSL6Z8W <= 20000 &&
                        _WTSR3jtI4EIP13Fl9QST3Zb6_._A1e1pLrhAYFwgTTtJ6IGHjwspEE(r) > 0.75).Count() == 0;
                else
                    return base.IsReady;
            }
        }

        public TargetedActivity(Element[] children, Element targetElement, string name, GlobalEntityId entityId, CyvoTor.ATA scope, int baseDuration, string shortName = null, float scale = 1.3f) : base(children, name, entityId, scope, baseDuration, shortName, scale)
        {
            target = targetElement;
        }
    }
}
