/*
 * Maps a GlobalEntityId to a name string through GetName.
 */
using System;
using BeldaLor;

namespace Dispatch
{
    public interface IEntityNameProvider
    {
        String GetName(GlobalEntityId entityId);
    }
}
