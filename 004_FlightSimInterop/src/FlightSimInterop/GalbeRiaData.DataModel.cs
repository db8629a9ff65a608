/*
 * Defines a list seeded with one MappedValue, and a root node named "root" that records the Tree
 * holding it as its Parent and reports that same tree as its owner.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal sealed class NodeList : ArrayList
    {
        internal NodeList(MappedValue b)
        {
            this.Add(b);
        }
    }

    internal class RootNode : MappedValue
    {
        public RootNode(Tree p) : base("root")
        {
            // Goes through the overridden setter, so the run-time-resolved handler runs during
            // construction.
            this.Parent = p;
        }

        public override Tree Parent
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
                    ((RootNode.AssignHandler)Module1.Invoke.Invoke(1485))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        public override Tree OwnerTree
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads base.Parent directly, so OwnerTree always matches the Parent getter.
                return base.Parent;
            }
        }

        private static readonly Type NodeType = typeof(RootNode);

        private delegate void AssignHandler(RootNode p0, Tree p1);
    }
}
