/*
 * A Scope named "root" whose Source and Owner both read the base Owner value, while assigning
 * Owner goes to a handler fetched from Module1.Invoke.
 */
using System.Runtime.CompilerServices;
using RuntimeSupport;

namespace AircraftSystems
{
    internal class RootScope : Scope
    {
        public RootScope(LogRecord p)
            : base("root")
        {
            // This assignment dispatches to the overriding setter below, so the handler already
            // runs during construction.
            Owner = p;
        }

        public override LogRecord Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Owner;
            }
        }

        public override LogRecord Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Owner;
            }
            set
            {
                // Any exception from the handler propagates unchanged.
                try
                {
                    ((AssignHandler)Module1.Invoke.Invoke(7504))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void AssignHandler(RootScope scope, LogRecord value);
    }
}
