/*
 * Defines the "root" node, whose Owner and Parent both read the base parent level, while writes to
 * Parent go through a handler fetched at call time.
 */
using System;

namespace App.Diagnostics
{
    class RootNode : NamedNode
    {
        private static readonly Type DeclaringType = typeof(RootNode);

        public RootNode(LogLevel p)
            : base("root")
        {
            // This calls the overriding setter, so the handler already runs during construction.
            Parent = p;
        }

        public override LogLevel Owner
        {
            get { return base.Parent; }
        }

        public override LogLevel Parent
        {
            get { return base.Parent; }
            set { ((ParentChangedHandler)Module1.Invoke.Invoke(1484)).Invoke(this, value); }
        }

        private delegate void ParentChangedHandler(RootNode node, LogLevel value);
    }
}
