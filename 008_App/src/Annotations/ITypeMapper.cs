/*
 * Looks up the TypeMapping for a given Type.
 */
using System;

namespace Annotations
{
    internal interface ITypeMapper
    {
        TypeMapping GetMapping(Type p0);
    }
}
