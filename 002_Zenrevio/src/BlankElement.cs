/*
 * Element subclass whose only member is an empty parameterless constructor.
 */
using System.Runtime.CompilerServices;
using AlteLin;

class BlankElement : Element
{
    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public BlankElement()
    {
    }
}
