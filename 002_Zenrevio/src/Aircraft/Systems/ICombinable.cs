/*
 * Combine takes another ICombinable and returns an ICombinable result.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    internal interface ICombinable
    {
        ICombinable Combine(ICombinable p0);
    }
}
