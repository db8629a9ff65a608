/*
 * An ArrayList created already holding the one given scope node.
 */
namespace FlightSimInterop
{
    internal sealed class SingleItemList : System.Collections.ArrayList
    {
        internal SingleItemList(ScopeNode b)
        {
            Add(b);
        }
    }
}
