/*
 * An ArrayList that starts holding just the node given to its constructor.
 */
using System.Collections;

namespace FlightSimInterop
{
    internal sealed class SingleNodeList : ArrayList
    {
        internal SingleNodeList(NamedNode node)
        {
            Add(node);
        }
    }
}
