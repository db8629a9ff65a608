/*
 * Contract to test whether a key string is known and to resolve one.
 */
namespace AircraftSystems
{
    internal interface IKeyResolver
    {
        bool IsKnownKey(string key);

        string ResolveKey(_cASdokqkDtha2sCxxbu3iNH1hth source);
    }
}
