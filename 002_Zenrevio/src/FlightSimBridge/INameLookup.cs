/*
 * Contract for finding a tree node by name within a lookup scope.
 */
namespace FlightSimBridge {

    internal interface INameLookup
    { 
        TreeNode2 Lookup(LookupScope scope, string name);
    }
}
