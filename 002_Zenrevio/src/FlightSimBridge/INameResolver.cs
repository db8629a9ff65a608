/*
 * Contract that tests whether a name exists and resolves a name for an extension level.
 */
using System.Security;

namespace FlightSimBridge
{
    internal interface INameResolver
    {
        bool Exists(string name);

        string Resolve(ExtensionLevel level);
    }
}
