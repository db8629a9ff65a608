/*
 * Type-name options: none, the short type name, or the assembly-qualified name. The enum is marked
 * Obsolete, so every use of it is flagged when building.
 */
using System;

namespace App.Codec
{
    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal enum TypeNameMode
    {
        None = 0,
        UseTypeName = 1,
        UseAssemblyQualifiedName = 2,
    }
}
