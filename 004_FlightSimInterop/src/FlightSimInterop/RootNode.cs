/*
 * Defines the top node of a scope tree, named "root". Its scope is the context held as its parent.
 * Both getters read the base Parent, while writes go through a handler fetched from
 * Module1.Invoke.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class RootNode : ScopeNode
    {
        public RootNode(ScopeContext p)
            : base("root")
        {
            // This assignment calls the overriding setter below, so the constructor already goes
            // through the fetched handler.
            Parent = p;
        }

        public override ScopeContext Scope
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Parent;
            }
        }

        public override ScopeContext Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Parent;
            }
            set
            {
                try
                {
                    ((ParentSetter)(object)Module1.Invoke.Invoke(1485))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void ParentSetter(RootNode p0, ScopeContext p1);
    }
}
