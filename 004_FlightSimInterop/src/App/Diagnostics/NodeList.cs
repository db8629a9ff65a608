/*
 * An ArrayList that starts out holding the one node passed to its constructor.
 */
using System.Collections;

namespace App.Diagnostics
{
    sealed class NodeList : ArrayList
    {
        internal NodeList(NamedNode b)
        {
            Add(b);
        }
    }
}
