/*
 * An ArrayList that starts out holding the single Scope it was constructed with.
 */
using System.Collections;

namespace AircraftSystems
{
    internal sealed class ProvisionList : ArrayList
    {
        internal ProvisionList(Scope b)
        {
            Add(b);
        }
    }
}
