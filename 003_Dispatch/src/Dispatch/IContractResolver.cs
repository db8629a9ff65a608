/*
 * Maps a runtime Type to the JsonContract returned for it.
 */
using System;

namespace Dispatch
{
    internal interface IContractResolver
    {
        JsonContract ResolveContract(Type type);
    }
}
